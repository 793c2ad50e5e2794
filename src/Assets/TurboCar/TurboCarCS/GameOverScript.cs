/*
 * Game-over screen. Start sizes its buttons, texts and icons relative to the screen and fills in
 * the score breakdown. It also adds the total to gcash and records a new best before calling Save.
 * Update then turns a finished tap on a button into a scene load.
 */
using UnityEngine;
using System.Collections;

public class GameOverScript : MonoBehaviour {
	public GameObject pauseScreen;
	
	public ButtonScript playButton;
	public ButtonScript menuButton;
	
	public GUIText title;
	public GUIText highscore;
	public GUIText score;
	public GUIText zombiekilled;
	public GUIText speedBonus;
	public GUIText total;
	
	public GUITexture cash1;
	public GUITexture cash2;
	public GUITexture cash3;
	public GUITexture cash4;
	
	public GUITexture background;
	
	public GameObject reference;
	public GameObject highscore_obj;
	
	public bool first;
	
	// Use this for initialization
	void Start () {
		first=false;
		pauseScreen.SetActive(false);
		
		// Sizes are fractions of the screen width or height, so the layout scales with the
		// resolution.
		playButton.guiTexture.pixelInset=new Rect(0,0,0.238f*Screen.width,0.196f*Screen.height);
		menuButton.guiTexture.pixelInset=new Rect(0,0,0.238f*Screen.width,0.196f*Screen.height);		

		title.fontSize=(int)(0.05959475566150179*Screen.width);
		highscore.fontSize=(int)(0.04767580452920143*Screen.width);
		score.fontSize=(int)(0.023837902264600714*Screen.width);
		zombiekilled.fontSize=(int)(0.023837902264600714*Screen.width);
		speedBonus.fontSize=(int)(0.023837902264600714*Screen.width);
		total.fontSize=(int)(0.023837902264600714*Screen.width);

		
		cash1.pixelInset=new Rect(0, 0,Screen.width*0.048f, Screen.width*0.048f);
		cash2.pixelInset=new Rect(0, 0,Screen.width*0.048f, Screen.width*0.048f);
		cash3.pixelInset=new Rect(0, 0,Screen.width*0.048f, Screen.width*0.048f);
		cash4.pixelInset=new Rect(0, 0,Screen.width*0.048f, Screen.width*0.048f);
		
		background.pixelInset=new Rect(0,0,Screen.width*1.5f,Screen.height*1.5f);
		
		// Each line shows the raw value and then the points it earns: score/5 and kills*5.
		score.text+="  "+GameData.obj.gscore.ToString()+"  "+ (GameData.obj.gscore/5).ToString();
		zombiekilled.text+=" "+GameData.obj.zombieKilled.ToString()+"   "+ (GameData.obj.zombieKilled*5).ToString();
		
		// The speed bonus is gscore/2.5 minus the reference z, floored at 0, then divided by 5.
		// For example, gscore 100 and z 10 give 40-10=30, which becomes 6.
		int sbonus=(int)(GameData.obj.gscore/2.5f);
		sbonus-=(int)reference.transform.position.z;
		if(sbonus<0)
			sbonus=0;
		sbonus/=5;			
		speedBonus.text+="           "+sbonus.ToString();
		
		// The total is the speed bonus plus gscore/5 plus kills*5. With 3 kills that is
		// 6+20+15=41, the amount added to gcash.
		sbonus+=(GameData.obj.gscore/5);
		sbonus+=(GameData.obj.zombieKilled*5);
		
		total.text+="         "+sbonus.ToString();
		
		highscore_obj.SetActive(false);
		// Only a strictly higher score replaces gamemax and shows the highscore object. gamemax is
		// updated before Save runs.
		if(GameData.obj.gscore>GameData.obj.gamemax){
			GameData.obj.gamemax=GameData.obj.gscore;
			highscore_obj.SetActive(true);
		}
		
		GameData.obj.gcash+=sbonus;
		GameData.obj.Save();
	
	}
	
	void Update () {
		if(Input.touchCount==0)
			return;
		
		Touch touch = Input.GetTouch(0);
		
		// first is set only by a Began touch seen on this screen, so a touch that ends without
		// having begun here is ignored.
		if(touch.phase==TouchPhase.Began)
			first=true;
		if(touch.phase!=TouchPhase.Ended)
			return;
		if(first==false)
			return;
		
		// Play also needs the button's ready flag, meaning the touch began on it. Time is frozen
		// before each load.
		if(playButton.guiTexture.HitTest(touch.position) && playButton.ready){
			Time.timeScale=0.0f;
			Application.LoadLevel(2);
		}
		if(menuButton.guiTexture.HitTest(touch.position)){
			Time.timeScale=0.0f;
			StartCoroutine(LStart());
		}
	}
		
	/// <summary>
	/// Loads scene 0 asynchronously, and the coroutine ends when loading finishes.
	/// </summary>
	private IEnumerator LStart(){
		AsyncOperation async = Application.LoadLevelAsync(0); 
		yield return async;
	} 
}
