/*
 * Keeps the sound and music icons, volumes and the flags on GameData.obj in step. Start applies
 * the stored flags, and Update flips one when its icon is tapped. The flags live on the persistent
 * GameData object, so they carry between scenes, though Save does not write them.
 */
using UnityEngine;

public class MusicAndSound : MonoBehaviour {

	public Texture2D musicOn;
	public Texture2D musicOff;
	public Texture2D SoundOn;
	public Texture2D SoundOff;
	
	public GUITexture soundIcon;
	public GUITexture musicIcon;
	
	public GameObject bgsound;
	public GameObject clksound;
	
	void Start () {
		float x=0.057273768f*Screen.width;
		soundIcon.pixelInset = new Rect(0,0,x,x);
		musicIcon.pixelInset = new Rect(0,0,x,x);

		if(GameData.obj.sound == false){
			clksound.audio.volume=0;
			soundIcon.texture=SoundOff;
		}
		else{
			clksound.audio.volume=1.0f;
			soundIcon.texture=SoundOn;
		}
		
		if(GameData.obj.music==false){
			bgsound.audio.volume=0;
			musicIcon.texture=musicOff;
		}
		else{
			// Music plays at 0.31 when on, while the click sound uses full volume.
			bgsound.audio.volume=0.31f;
			musicIcon.texture=musicOn;
		}
	}
	
	void Update () {
	
		if(Input.touchCount==0)
			return;
		
		Touch touch = Input.GetTouch(0);
		// Only a touch's first frame counts, so a held finger toggles once.
		if(touch.phase!=TouchPhase.Began)
			return;
		
		if(soundIcon.HitTest(touch.position)){
			if(GameData.obj.sound){	
				GameData.obj.sound=false;
				clksound.audio.volume=0;
				soundIcon.texture=SoundOff;
			}
			else{
				GameData.obj.sound=true;
				clksound.audio.volume=1.0f;
				soundIcon.texture=SoundOn;
			}
		}
		
		if(musicIcon.HitTest(touch.position)){
			if(GameData.obj.music){	
				GameData.obj.music=false;
				bgsound.audio.volume=0;
				musicIcon.texture=musicOff;
			}
			else{
				GameData.obj.music=true;
				bgsound.audio.volume=0.31f;
				musicIcon.texture=musicOn;
			}
		}
	}
}
