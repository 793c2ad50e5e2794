/*
 * Controls one zombie. Update despawns it once the car is well past, kills it when its health
 * drops below 1, and pins its height. Trigger contacts damage the player, register bullet hits, or
 * turn the zombie around.
 */
using UnityEngine;

public class ZombieScript : MonoBehaviour {
	public int health;
	public GameObject car;
	GameObject hitsound;
	// Use this for initialization
	
	void Start () {
		car = GameObject.Find ("CarHolder");
		hitsound = GameObject.Find("CarLightHit");
	}
	
	// Update is called once per frame
	void Update () {
		var carpos = car.transform.position;
		// The zombie is removed once the car is more than 10 units ahead in z, e.g. car at 25 and
		// zombie at 14.
		if(carpos.z-10f > transform.position.z)
			Destroy(this.gameObject);
		// Kill the zombie when its health is gone
		if(health < 1){
			particleSystem.Play();
			// Shrinking the scale to 0.05 marks the zombie as counted. During the one-second delay
			// before destruction this branch runs every frame but adds a kill only once.
			if(transform.localScale.x > 0.1f)
				GameData.obj.zombieKilled +=1;
			transform.localScale = new Vector3 (0.05f, 0.04f, 0.05f);
			Destroy(this.gameObject,1f);
			
		}
		var pos = transform.position;
		if(pos.y != 0.51f)
			pos.y = 0.51f;
		transform.position = pos;
	}
	/**
	 * Collision Detection
	 */
	void OnTriggerEnter(Collider other){
		if(other.tag == "Car"){
			hitsound.audio.Play();
			GameData.obj.phealth -= 30;
			particleSystem.Play();
			if(transform.localScale.x > 0.1f)
				GameData.obj.zombieKilled +=1;
			transform.localScale = new Vector3 (0.05f, 0.04f, 0.05f);
			Destroy(this.gameObject,1f);
		}
		else if (other.tag == "Bullet"){
			Destroy(other.gameObject);
			health -= 1;  
		}
		else if (other.tag == "Health"){
			// The zombie turns around and steps 0.1 away from the other collider along z.
			transform.Rotate(0,180,0);
			var pos = transform.position;
			if(pos.z < other.transform.position.z){
				pos.z -= 0.1f;
			}
			else{
				pos.z += 0.1f;
			}
			transform.position = pos;
		}
		else if (other.tag == "Obstacles"){
			transform.Rotate(0,180,0);
			var pos = transform.position;
			if(pos.z < other.transform.position.z){
				pos.z -= 0.1f;
			}
			else{
				pos.z += 0.1f;
			}
			transform.position = pos;
		}
		else if (other.tag == "zombie"){
			transform.Rotate(0,180,0);
			var pos = transform.position;
			if(pos.z < other.transform.position.z){
				pos.z -= 0.1f;
			}
			else{
				pos.z += 0.1f;
			}
			transform.position = pos;
		}
	}
}
