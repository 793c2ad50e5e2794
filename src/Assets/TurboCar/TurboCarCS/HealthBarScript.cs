/*
 * Sizes a health bar frame from screen fractions with an inner margin of dx and dy. Each frame it
 * sets the bar's width to the inner width times phealth over maxhealth; for example, health 60 of
 * 120 fills half.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour {

	public GUITexture frame;
	public GUITexture healthbar;
	
	public float mwidth;
	public float dx;
	public float dy;
	public float mheight;
	void Start () {
		
		float width=0.20618556f*Screen.width;
		float height=0.06142506f*Screen.height;
		
		dx=0.0028636884f*Screen.width;
		dy=0.005159705f*Screen.height;
		
		frame.pixelInset=new Rect(0,0,width,height);
		healthbar.pixelInset=new Rect(dx,dy,width-2*dx,height-2*dy);

		mheight	= height-2*dy;
		mwidth = width-2*dx;
	}
	
	void LateUpdate () {
		healthbar.pixelInset=new Rect(dx,dy,mwidth*GameData.obj.phealth/GameData.obj.maxhealth,mheight);
	}
}
