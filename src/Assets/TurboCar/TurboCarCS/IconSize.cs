/*
 * Sizes the HUD icons once from the screen width alone, so the square ones stay square on any
 * aspect ratio.
 */
using UnityEngine;

public class IconSize : MonoBehaviour {
	
	public GUITexture horn;
	public GUITexture lgunshot;
	public GUITexture rgunshot;
	public GUITexture shell;
	public GUITexture healthmark;
	public GUITexture pauseButton;
	
	// Use this for initialization
	void Start () {
		
		// Example: a 1000 pixel wide screen gives size 114, a 136.8 by 74.1 horn and 85.5 square
		// gun buttons.
		float size=Screen.width*0.114f;
		
		shell.pixelInset=new Rect(0,0,0.045819014f*Screen.width, 0.045819014f*Screen.width);
		healthmark.pixelInset=new Rect(0,0,0.045819014f*Screen.width, 0.045819014f*Screen.width);
	
		horn.pixelInset=new Rect(0,0,size*1.2f,size*0.65f);
		lgunshot.pixelInset=new Rect(0,0,size*0.75f,size*0.75f);
		rgunshot.pixelInset=new Rect(0,0,size*0.75f,size*0.75f);
		pauseButton.pixelInset=new Rect(0,0,Screen.width*0.038f,Screen.width*0.038f);
	}
}
