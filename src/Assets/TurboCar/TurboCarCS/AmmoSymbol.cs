/*
 * Ammo pickup: it spins in place, removes itself once the car is well past it, and when it touches
 * the car it plays a sound and adds ammo.
 */
using UnityEngine;

public class AmmoSymbol : MonoBehaviour {

	
	private GameObject car;
	private GameObject hitsound;
	// Use this for initialization
	void Start () {
		hitsound = GameObject.Find("AmmoSound");
		transform.Rotate(310,180,0);
		car = GameObject.Find ("CarHolder");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0 , 0, (120 * Time.deltaTime));
		// Only z is compared, so the pickup is removed once it is more than 10 units behind the
		// car.
		if(car.transform.position.z - 10 > transform.position.z){
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){
                if (other.tag == "Car") {		
			hitsound.audio.Play();
			Destroy(gameObject);
			// Destroy only takes effect at the end of the frame, so this line still runs. It adds
			// 5 ammo capped at maxammo, e.g. 8 with a max of 10 gives 10.
			GameData.obj.pammo=Mathf.Min(5+GameData.obj.pammo,GameData.obj.maxammo);
		}
	}
}
