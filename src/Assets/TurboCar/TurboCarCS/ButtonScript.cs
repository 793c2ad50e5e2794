/*
 * Touch button that shows its active texture while the first touch, begun on it, stays over it.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public Texture2D normal;
	public Texture2D tactive;
	public bool ready;
	
	// Use this for initialization
	void Start () {
		ready=false;
		guiTexture.texture = normal;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0)
			return;
		
		Touch touch = Input.GetTouch(0);
		
		if(touch.phase == TouchPhase.Ended){
			ready=false;
		}
		
		// ready is set only when a touch begins on the button and is cleared when a touch ends, so
		// dragging onto it from elsewhere never highlights it.
		if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began){
			ready=true;
		}
		
		if(!ready)
			return;
		
		if(guiTexture.HitTest(touch.position)){
			guiTexture.texture = tactive;
		}
		else{
			guiTexture.texture = normal;
		}
	}
}
