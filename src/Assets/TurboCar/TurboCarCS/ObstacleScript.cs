/*
 * An obstacle that moves itself 330 units ahead, at a new random x, once the car is 10 units past
 * it. When it hits a collider tagged Car, it plays the hit sound and takes health scaled by impact
 * speed and contact angle.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour {
	
	public GameObject car;
	private GameObject hitsound;

	// Use this for initialization
	void Start () {
		// Needs an object named CarLightHit in the scene for the hit sound.
		hitsound = GameObject.Find("CarLightHit");
		Vector3 pos=transform.position;
		pos.x = Random.Range(-2.0f,2.0f);
		transform.position=pos;
	}
	
	void LateUpdate () {
		Vector3 pos=transform.position;
		
		if(car.transform.position.z - 10 > transform.position.z){
			pos.z+=33*10 ;
			pos.x = Random.Range(-2.0f,2.0f);
		}
		
		transform.position=pos;
	}
	
	void OnCollisionEnter(Collision collision) {	
		if(collision.collider.tag!="Car"){
			return;	
		}
		
		hitsound.audio.Play();
		
		float contactCount=0.0f;
		float cost=0.0f;
		float velocity=0.0f;
		
        foreach (ContactPoint contact in collision.contacts) {
			contactCount++;
			float angle = Vector3.Angle(contact.normal , transform.forward);
			cost+=(angle-transform.rotation.y+90)%91.0f;
			velocity+=collision.relativeVelocity.magnitude;
		}
		
		// Every contact adds the same relativeVelocity, so its average is that speed; rotation.y
		// is a quaternion component. Example: speed 10, angle 0 and rotation.y 0 give cost 90 and
		// amount 10, so 200 health is lost.
		float amount=(velocity/contactCount)*(cost/contactCount)/90.0f;

		GameData.obj.phealth-=(int)(amount*20);
	}
}
