/*
 * Draws a speedometer dial and a needle on every GUI pass, and turns the needle by the car speed
 * kept in GameData. Nothing is drawn while the game is paused.
 */
using UnityEngine;

public class SpeedOMeterScript : MonoBehaviour {
	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	public float topSpeed;
	public float stopAngle;
	public float topSpeedAngle;
	// Use this for initialization
	void Start () {
		dialPos.x = Screen.width * 0.2824f; 
		dialPos.y = Screen.height*0.501f;
	}

	void Update () {

	}
	void OnGUI () { //draw on-screen elements
		if(GameData.obj.isPause)
			return;
			GUI.DrawTexture(new Rect(dialPos.x,dialPos.y,Screen.width*0.42f, Screen.height*0.71f), dialTex);
			// The pivot is the dial's centre, at half of its 0.42 width and half of its 0.71
			// height.
			Vector2 pivot = new Vector2(dialPos.x + Screen.width*0.21f, dialPos.y + Screen.height*0.355f);
			Matrix4x4 matrix = GUI.matrix;
			float currentSpeed = GameData.obj.carspeed;
			float speedFactor =  currentSpeed / topSpeed;
			// Lerp clamps the factor to 0..1. With topSpeed 40 and a speed of 20, the needle sits
			// halfway between the two angles, and any speed past topSpeed pins it at
			// topSpeedAngle.
			float rotationAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFactor);
			GUIUtility.RotateAroundPivot(rotationAngle, pivot);	
			GUI.DrawTexture(new Rect ( pivot.x, pivot.y - Screen.height* 0.012f,Screen.width * 0.085f, Screen.height* 0.024f), needleTex);
			// Restoring the saved matrix keeps the rotation out of any later GUI drawing.
			GUI.matrix = matrix;
	}
}
