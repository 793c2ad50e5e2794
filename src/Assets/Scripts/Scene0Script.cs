/*
 * Runs the main menu. Start clears GameOver, restores normal time, spawns the persistent prefab,
 * shows the screenshot chosen by GameData.obj.id full-screen, and sizes the buttons and title to
 * the screen. Each finished first touch is tested against the play, garage and rate buttons. A hit
 * plays the click sound and clears that button's ready flag, so it fires only once.
 */
using UnityEngine;
using System.Collections;

public class Scene0Script : MonoBehaviour {
	public ButtonScript playButton;
	public ButtonScript garageButton;
	public ButtonScript rateButton;
	public GUITexture[] screenShots;
	public GameObject clickSound;
	public GUIText title;
	public Texture2D rateNormal;
	
	public GameObject persistent;

	void  Start (){
		GameData.obj.GameOver = false;
		Time.timeScale = 1;
		Instantiate(persistent, transform.position, Quaternion.identity );
		screenShots[GameData.obj.id].enabled = true;
		screenShots[GameData.obj.id].pixelInset = new Rect (0,0,Screen.width,Screen.height);
		playButton.guiTexture.pixelInset = new Rect (  0f, 0f, 0.23837902f * Screen.width,  0.14742015f * Screen.height);
		garageButton.guiTexture.pixelInset = new Rect (  0f, 0f, 0.23837902f * Screen.width,  0.14742015f * Screen.height);
		rateButton.guiTexture.pixelInset = new Rect (  0f, 0f, 0.23837902f * Screen.width,  0.14742015f * Screen.height);
		// Font size scales with screen width, e.g. a 1280-pixel-wide screen gives size 89.
		title.fontSize = (int) (0.07f * Screen.width);
	}
	// Update is called once per frame
	void Update () {
		//Make sure there is at least one touch
		if (Input.touchCount == 0 )
			return;
		
		Touch t = Input.GetTouch(0);	//Get Information about the first touch.
		
		if (t.phase != TouchPhase.Ended)
			return;
		
		if(playButton.guiTexture.HitTest(t.position) && playButton.ready){
			clickSound.audio.Play();
			// Play loads scene index 2 asynchronously through LStart, while the garage button
			// loads scene 1 directly.
			StartCoroutine(LStart());
			playButton.ready = false;
		}
		if(garageButton.guiTexture.HitTest(t.position) && garageButton.ready){
			clickSound.audio.Play();
			Application.LoadLevel(1);
			garageButton.ready = false;
		}
		if(rateButton.guiTexture.HitTest(t.position) && rateButton.ready){
			clickSound.audio.Play();
			string url = "market://details?id=com.examplegames.zombieracer";
			rateButton.ready = false;
			rateButton.guiTexture.texture = rateNormal;
			Application.OpenURL(url);
		}
	}
	IEnumerator LStart() {
		AsyncOperation async = Application.LoadLevelAsync(2);
		yield return async;
	}
}
