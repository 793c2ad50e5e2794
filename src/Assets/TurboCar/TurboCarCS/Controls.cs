/*
 * Runs a driving round. Start spawns the chosen car and seeds GameData.obj with its health and
 * ammo. LateUpdate moves this object onto the car, so Update can read progress from its own z
 * position. From that z, Update sets the score, wears health down and spawns pickups and zombies
 * ahead, then turns the first touch into horn, brake, throttle or shots.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
	
	public VehicleScript[] cars;
	VehicleScript car;
	
	public GUITexture brake;
	public GUITexture throttle;
	
	public GUITexture leftShot; 
	public GUITexture rightShot; 
	public GUITexture horn;
	
	public GameObject platform1;
	public GameObject platform2;
	
	public GameObject mcamera;
	float zombieMark = -15;
	float pickupMark = 5.0f;
	
	float[] rows={-2.2f,-0.8f,0.8f,2.2f};
	float objmass;
	
	public GameObject[] zombies;
	
	public GameObject health;
	public GameObject ammo;
	
	public GameObject BulletSound;
	public GameObject AcceleratorSound;
	
	public GUIText AmmoCount;
	public GUIText Score;
	
	int ammoTurn=0;
	
	int[] healthArray={100,80,90,120,150};
	int[] ammoArray={20,30,25,25,40};
	
	float wearMark=0;
	
	// Use this for initialization
	void Start () {
		// GameData.obj.id selects the car here and the ammo and health entries below, so it must
		// index all three arrays; mass is cached so later forces scale with the car.
		car = Instantiate(cars[GameData.obj.id], transform.position, Quaternion.identity) as VehicleScript;
		objmass = car.rigidbody.mass;
		
		GameData.obj.maxammo = ammoArray[GameData.obj.id];
		GameData.obj.maxhealth = healthArray[GameData.obj.id];
		
		GameData.obj.zombieKilled = 0;
		
		GameData.obj.pammo = ammoArray[GameData.obj.id];
		GameData.obj.phealth = healthArray[GameData.obj.id];
		
		throttle.pixelInset=new Rect(0,0,Screen.width*0.072f,Screen.height*0.228f);
		brake.pixelInset=new Rect(0,0,Screen.width*0.072f,Screen.height*0.142f);
		
		AmmoCount.fontSize=Screen.width/30;
		Score.fontSize=Screen.width/30;		
	}
	
	// Update is called once per frame
	void Update () {

		if(GameData.obj.isPause || GameData.obj.GameOver){
			return; 
		} 

		// Example: z = 12.56 gives (12.56 + 7.44) * 2.5 = 50.
		int val=(int)((transform.position.z + 7.44f)*2.5f);
		
		GameData.obj.gscore=val;
		Score.text=val.ToString();
		
		// One health point is lost per 5 units travelled, first when z passes 0.
		if(wearMark<transform.position.z)
		{
			GameData.obj.phealth-=1;
			wearMark+=5.0f;	
		}
		
		// Example: pickupMark 5 is passed, health spawns at z 35, ammo (every other pass) at 5
		// plus 40 to 49, then the mark jumps to 80; marks and ammo positions on a multiple of 30
		// are pushed 5 further.
		if(pickupMark<transform.position.z){
			if(pickupMark%30==0.0f)
				pickupMark+=5.0f;
			ammoTurn=1-ammoTurn;
			Vector3 pos;
			pos.x = rows[Random.Range(0,rows.Length)];
			pos.y = 0.8f;
			pos.z = pickupMark+30; 
			Instantiate(health,pos,Quaternion.identity);  
			int rnd = Random.Range(40,50);
			if((pickupMark+rnd)%30==0.0f)
				rnd+=5;
			
			pos.z=pickupMark+rnd;
			pos.x = rows[Random.Range(0,rows.Length)];
			if(ammoTurn==1){		
				Instantiate(ammo,pos,Quaternion.identity);  
			}
			pickupMark+=75.0f;  
		}
		
		// Starting from -15, the first spawn comes once z passes 0, at z 15; marks then run -10,
		// -5, 0, and 0 is a multiple of 30 so it becomes 5, giving spawns at 15, 20, 25, 35.
		if(zombieMark+15<transform.position.z){
			if(zombieMark%30==0.0f)
				zombieMark+=5.0f;
			Vector3 pos;
			pos.x = rows[Random.Range(0,rows.Length)];
			pos.y = 0.5f;
			pos.z = zombieMark+30; 
			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = new Vector3(0,180,0);
			GameObject go = zombies[Random.Range(0,zombies.Length)];
			Instantiate(go,pos,rot);
			zombieMark+=5.0f;
		}
		
		

		// Pitch is a tenth of forward speed along this object's axes, clamped to 0.5..2, so it
		// only changes between 5 and 20 units per second.
		Vector3 localVelocity = transform.InverseTransformDirection(car.rigidbody.velocity);
		float velz = localVelocity.z;
		float pitch = Mathf.Abs(velz)*0.1f;
		AcceleratorSound.audio.pitch=Mathf.Clamp(pitch,0.5f,2.0f);
		
		AmmoCount.text=GameData.obj.pammo.ToString();
		
		if (Input.touchCount == 0)
			return;

		Touch touch = Input.GetTouch(0);

		if(horn.HitTest(touch.position) && touch.phase == TouchPhase.Began){
			if(horn.audio.isPlaying){
				horn.audio.Stop();
			}
			horn.audio.Play();
		}

		// Only the first touch counts and the chain lets one control act per frame; brake and
		// throttle push every frame while held, stopping at 5 and 25 units per second.
		if(brake.HitTest(touch.position)){
			if(car.rigidbody.velocity.z>5.0f){
				car.rigidbody.AddForce(0, 0, -200.0f*objmass*Time.deltaTime);
			}	 
		}
		else if(throttle.HitTest(touch.position)){
			if(car.rigidbody.velocity.z<25.0f)
				car.rigidbody.AddForce(0,0,140.0f*objmass*Time.deltaTime);
		}
		else if(leftShot.HitTest(touch.position)  && touch.phase == TouchPhase.Began && GameData.obj.pammo>0){
			BulletSound.audio.Play();
			car.shootLeft();
			GameData.obj.pammo--;				
		}
		else if(rightShot.HitTest(touch.position)  && touch.phase == TouchPhase.Began  && GameData.obj.pammo>0){
			GameData.obj.pammo--;	
			BulletSound.audio.Play();
			car.shootRight();	
		}
	}
	
	
	void LateUpdate(){
		
		if(GameData.obj.isPause){
			return; 
		} 
		
		// The up arrow fires a left shot; unlike the touch buttons it neither checks nor spends
		// ammo.
		if( Input.GetKeyDown(KeyCode.UpArrow) ){
			BulletSound.audio.Play();
			car.shootLeft();
		}
		
		transform.position=car.transform.position;
		
		// A platform more than 70 units behind is moved 120 forward, so the two take turns ahead
		// of the car.
		if(transform.position.z-70>platform1.transform.position.z){
			Vector3 pvec=platform1.transform.position;
			pvec.z+=120;
			platform1.transform.position=pvec;
		}
		if(transform.position.z-70>platform2.transform.position.z){
			Vector3 pvec=platform2.transform.position;
			pvec.z+=120;
			platform2.transform.position=pvec;
		}
		
		// Camera height is kept; x follows three quarters of the car's sideways offset and z
		// trails by 2.56.
		Vector3 camPos=mcamera.transform.position;
		camPos.x=0.75f*transform.position.x;
		camPos.z=transform.position.z-2.56f;
		
		mcamera.transform.position=camPos;
		
	}
	
}
