/*
 * Removes any object tagged Bullet that enters this trigger.
 */
using UnityEngine;

public class FrontDestroy : MonoBehaviour {

	void OnTriggerEnter(Collider other){
        if (other.tag == "Bullet") {
			Destroy(other.gameObject);	
		}
	}
}
