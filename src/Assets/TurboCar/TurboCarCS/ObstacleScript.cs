using UnityEngine;

public class ObstacleScript : MonoBehaviour {
	
	public GameObject car;
	private GameObject hitsound;

	// Use this for initialization
	void Start () {
		hitsound = GameObject.Find("CarLightHit");
		Vector3 temp=transform.position;
		temp.x = Random.Range(-2.0f,2.0f);
		transform.position=temp;
	}
	
	void LateUpdate () {
		Vector3 temp=transform.position;
		
		if(car.transform.position.z - 10 > transform.position.z){
			temp.z+=33*10 ;
			temp.x = Random.Range(-2.0f,2.0f);
		}
		
		transform.position=temp;
	}
	
	void OnCollisionEnter(Collision collision) {	
		if(collision.collider.tag!="Car"){
			return;	
		}
		
		hitsound.audio.Play();
		
		float mcnt=0.0f;
		float cost=0.0f;
		float velocity=0.0f;
		
        foreach (ContactPoint contact in collision.contacts) {
			mcnt++;
			float cval = Vector3.Angle(contact.normal , transform.forward);
			cost+=(((cval-transform.rotation.y+90)%91.0f));
			velocity+=collision.relativeVelocity.magnitude;
		}
		
		float amount=(float)(((velocity/mcnt)*(cost/mcnt))/90.0f);

		GameData.obj.phealth-=(int)(amount*20);
	}
}
