/*
 * Health pickup: it spins, removes itself once the car is 10 units past it, and when it touches
 * the car it plays a sound and refills phealth to maxhealth.
 */
using UnityEngine;

public class HealthSymbol : MonoBehaviour {

	
	private GameObject car;
	private GameObject hitsound;
	// Use this for initialization
	void Start () {
		hitsound = GameObject.Find("HPSound");
		transform.Rotate(300,180,0);
		car = GameObject.Find ("CarHolder");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0 , 0, (120 * Time.deltaTime));
		if(car.transform.position.z - 10 > transform.position.z){
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Car"){		
			hitsound.audio.Play();
			// Health is set to the full maximum rather than raised by a fixed amount.
			GameData.obj.phealth=GameData.obj.maxhealth;
			Destroy(gameObject);
		}
	}
}
