/*
 * Ends the game when the car enters this trigger: it plays the hard-hit sound, freezes the car's
 * physics and zeroes player health.
 */
using UnityEngine;

public class ShielderScript : MonoBehaviour {
	GameObject hitsound;
	// Use this for initialization
	void Start () {
		hitsound = GameObject.Find("CarHardHit");
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "Car"){
			hitsound.audio.Play();
			other.rigidbody.isKinematic = true;
			GameData.obj.phealth = 0;
			GameData.obj.GameOver = true;
		}
	}
}
