/*
 * Sets the volumes of the scene's audio sources from saved settings. music controls the background
 * track and sound controls all effects. Turning a setting off sets the volume to 0 instead of
 * stopping the source.
 */
using UnityEngine;

public class MainSceneSound : MonoBehaviour {

	public GameObject bgsound;
	public GameObject acceleratorsound;
	public GameObject ammosound;
	public GameObject bulletsound;
	public GameObject carhardhit;
	public GameObject carlighthit;
	public GameObject HPsound;
	
	// Use this for initialization
	void Start () {
		if(GameData.obj.music)
			bgsound.audio.volume=0.1f;
		else
			bgsound.audio.volume=0.0f;
		
		// Each effect has its own fixed level when sound is on: 1.0 for the ammo and HP pickups,
		// 0.1 for the accelerator and bullets.
		if(GameData.obj.sound){
			acceleratorsound.audio.volume=0.1f;
			ammosound.audio.volume=1.0f;
			bulletsound.audio.volume=0.1f;
			carhardhit.audio.volume=0.5f;
			carlighthit.audio.volume=0.8f;
			HPsound.audio.volume=1.0f;
		}
		else{
			acceleratorsound.audio.volume=0.0f;
			ammosound.audio.volume=0.0f;
			bulletsound.audio.volume=0.0f;
			carhardhit.audio.volume=0.0f;
			carlighthit.audio.volume=0.0f;
			HPsound.audio.volume=0.0f;
		}
	}
}
