/*
 * Holds state shared across scenes: a single GameData.obj that survives scene loads and carries
 * the round's health, ammo, score and pause flags plus saved progress. Awake keeps the first
 * instance and loads the save. Save and Load write and read a header string followed by four ints,
 * in the same order.
 */
using UnityEngine;
using System.IO;

[System.Serializable]

class PlayerData{
	public int mxscore;
	public int cash;
	public int vunlocked;
	public int counter;
}

public class GameData : MonoBehaviour {

	private const string saveHeader = "PlayerData1";

	public int phealth;
	public int maxhealth=100;
	public int id;
	public int pammo;
	public int maxammo=20;

	public int ctr;

	public float carspeed;
	public bool isPause;
	public bool GameOver;

	public int zombieKilled;

	public int gscore;

	public int vehiclesUnlocked;
	public int gcash;
	public int gamemax;
	
	public bool sound;
	public bool music;
	
	public static GameData obj;

	void Awake() {
		if (!obj) {
			obj = this;			
			DontDestroyOnLoad(this);
		}
		else if (obj != this) {
			Destroy(gameObject);
			Debug.Log("Destroyed Now");
		}

		// These writes go through obj, so a duplicate's Awake also resets the surviving instance's
		// health, ammo and pause flags.
		obj.phealth = obj.maxhealth;
		obj.pammo = obj.maxammo;
		obj.isPause = false;
		obj.GameOver = false;
		sound=true;
		music=true;
		
		Load();
	}

	void Update() {
		// Clamped once per frame, so values may sit below zero until this runs.
		if(phealth<0)
			phealth=0;
		if(pammo<0)
			pammo=0;
	}

	public void Save(){
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat"); 
		BinaryWriter bw = new BinaryWriter(file);
		PlayerData player = new PlayerData();
		player.cash=gcash;
		player.counter=ctr;
		player.mxscore=gamemax;
		player.vunlocked=vehiclesUnlocked;
		// Field order here must match the reads in Load.
		bw.Write(saveHeader);
		bw.Write(player.mxscore);
		bw.Write(player.cash);
		bw.Write(player.vunlocked);
		bw.Write(player.counter);
		bw.Close();
	}

	public void Load()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
			FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open); 
			BinaryReader br = new BinaryReader(file);
			// A file whose header differs gets the defaults and leaves ctr unchanged.
			if(br.ReadString()==saveHeader){
				PlayerData player = new PlayerData();
				player.mxscore=br.ReadInt32();
				player.cash=br.ReadInt32();
				player.vunlocked=br.ReadInt32();
				player.counter=br.ReadInt32();
				vehiclesUnlocked = player.vunlocked;
				gamemax=player.mxscore;
				gcash=player.cash;
				ctr=player.counter;
			}
			else{
				vehiclesUnlocked=1;
				gcash=0;
				gamemax=0;
			}
			br.Close();
			Debug.Log(Application.persistentDataPath);
		}
		else{
			vehiclesUnlocked=1;
			gcash=0;
			gamemax=0;
		}
	}
}	
