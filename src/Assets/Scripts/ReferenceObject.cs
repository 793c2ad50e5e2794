/*
 * Gives its rigidbody a constant z velocity of 6 on start.
 */
using UnityEngine;

public class ReferenceObject : MonoBehaviour {
	void  Start (){
		rigidbody.velocity = new Vector3 ( 0, 0, 6);
	}
	
}
