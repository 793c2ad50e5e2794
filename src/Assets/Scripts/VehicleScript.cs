/*
 * Drives the player's car forward on each physics step and publishes its speed to GameData.
 * Forward speed is held between a floor that rises with distance and a ceiling 20 above that
 * floor. Device tilt steers the car sideways within the road limits. The game ends when health
 * runs out or the car nearly stops. shootLeft and shootRight spawn bullets just ahead of each gun.
 */
using UnityEngine;

public class VehicleScript : MonoBehaviour {
	
	float objmass;
	float minVelocity ;
	public GameObject leftGun;
	public GameObject rightGun;
	public GameObject bullet;
	GameObject hitsound;
	void  Start (){
		minVelocity = 6;
		objmass = rigidbody.mass;
		rigidbody.velocity = new Vector3 ( 0, 0, 9);
		hitsound = GameObject.Find("CarHardHit");
    }
	
	void FixedUpdate()
  	{
		// return if game over
		if(GameData.obj.GameOver)
			return;
		
		// end the game when the player's health is gone
		if (GameData.obj.phealth < 1){
			GameData.obj.GameOver = true;
			rigidbody.isKinematic = true;
		}
		//Set minimium velocity
		minVelocity = 6 +transform.position.z/150;
		if (minVelocity > 10){
			minVelocity = 10;
		}
		
    	// Forward speed under 1 freezes the car, plays the crash sound and ends the game.
    	if(rigidbody.velocity.z < 1){
			rigidbody.isKinematic = true;
			hitsound.audio.Play();
			GameData.obj.GameOver = true;
		}
		
		// set car's speed
    	if ( rigidbody.velocity.z > minVelocity)
        	rigidbody.AddForce(0,0,-30 * objmass * Time.deltaTime);
		// Setting the velocity also zeroes any x and y components.
		if ( rigidbody.velocity.z < minVelocity)
        	rigidbody.velocity = new Vector3 (0,0,minVelocity);
		if ( rigidbody.velocity.z > 20 + minVelocity)
        	rigidbody.velocity = new Vector3 (0,0, 20 + minVelocity);
		var speed = rigidbody.velocity.z;
        GameData.obj.carspeed = speed;
		if ( rigidbody.velocity.z < 0){
			rigidbody.velocity = new Vector3 (0,0,0);
		}
		
		// return if game over
		if(GameData.obj.GameOver)
			return;
		
		// set car's position
		var move = new Vector3(0,0,0);
		// The sideways step scales with tilt and forward speed. For example, tilt 0.5, deltaTime
		// 0.02 and speed 10 give 0.12 units.
		move.x = Input.acceleration.x * Time.deltaTime * 1.2f;
	  	transform.Translate(move*speed);
		
		var pos = transform.position;
		   if(pos.x >2.3f){
			pos.x =2.3f;
		}
		if(pos.x <-2.3f){
			pos.x = -2.3f;
		}
		transform.position = pos;
	}
	public void shootLeft() {
		var pos = leftGun.transform.position;
		pos.z = pos.z + 1.2f;
		pos.x = pos.x + 0.05f;
		// The bullet spawns 1.2 units ahead of the gun and 0.05 to the right, then flies forward
		// at 60.
		GameObject shot = Instantiate(bullet, pos, Quaternion.identity) as GameObject;
		shot.rigidbody.velocity = new Vector3 (0,0,60);
	}
	public void shootRight() {
		var pos = rightGun.transform.position;
		pos.z = pos.z + 1.2f;
		pos.x = pos.x + 0.05f;
		GameObject shot = Instantiate(bullet, pos, Quaternion.identity) as GameObject;
		shot.rigidbody.velocity = new Vector3 (0,0,60);
	}
}
