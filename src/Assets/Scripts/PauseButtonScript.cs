/*
 * Drives the in-game pause overlay from touch input through the shared GameData.obj flags and
 * Time.timeScale. Only a finished first touch counts. Tapping pause freezes time and swaps the run
 * object for the pause object. While paused, the resume, restart and menu buttons each clear
 * isPause and restore time, then either resume play or load another scene.
 */
using UnityEngine;

public class PauseButtonScript : MonoBehaviour {
	public GUITexture pauseButton;
	public ButtonScript restartButton;
	public ButtonScript resumeButton;
	public ButtonScript menuButton;
	public GUITexture background;
	public GameObject run;
	public GameObject persistent;
	public GameObject pause;
	public Texture2D Resumenormal;

	void  Start (){
		Instantiate(persistent, transform.position, Quaternion.identity );
		background.pixelInset = new Rect (0,0,Screen.width*1.5f, Screen.height*1.5f);
		// All three buttons share one screen-relative size, e.g. about 238x157 pixels on a
		// 1000x800 screen.
		float w = 0.23837902f*Screen.width;
		float h = 0.19656019f*Screen.height;
		resumeButton.guiTexture.pixelInset = new Rect (  0f, 0f, w , h);
		restartButton.guiTexture.pixelInset = new Rect (  0f, 0f, w , h);
		menuButton.guiTexture.pixelInset = new Rect (  0f, 0f, w , h);
	}
	// Update is called once per frame
	void Update()
	{
		//Make sure there is at least one touch and that the game is not over yet
		if (Input.touchCount == 0 || GameData.obj.GameOver)
			return;
		
		Touch t = Input.GetTouch(0);	//Get Information about the first touch.
		
		if (t.phase != TouchPhase.Ended)
			return;
		
		// This runs before the paused branch, so the same touch is also tested against the overlay
		// buttons in this frame.
		if(pauseButton.HitTest(t.position) && !GameData.obj.isPause){
			Time.timeScale = 0;
			run.SetActive(false);
			pause.SetActive(true);
			GameData.obj.isPause = true;
		}
		
		if(! GameData.obj.isPause)
			return;
		if(resumeButton.guiTexture.HitTest(t.position) && resumeButton.ready){
			Time.timeScale = 1;
			run.SetActive(true);
			resumeButton.guiTexture.texture = Resumenormal;
			GameData.obj.isPause = false;
			pause.SetActive(false);
		}
		if(restartButton.guiTexture.HitTest(t.position) && restartButton.ready){
			GameData.obj.isPause = false;
			Time.timeScale = 1;
			Application.LoadLevel(2);
		}
		if(menuButton.guiTexture.HitTest(t.position) && menuButton.ready){
			GameData.obj.isPause = false;
			Application.LoadLevel(0);
			Time.timeScale = 1;
		}
	}
}
