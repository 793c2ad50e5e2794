/*
 * Clears game-over state, restores the time scale and loads saved data. It counts visits in ctr,
 * and on some visits it shows the ads object instead of loading scene 3.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	public GUIText loadtext;
	public GameObject persistent;
	public GameObject ads;
		
	// Use this for initialization
	void Start () {
		GameData.obj.GameOver=false;
		Time.timeScale =1.0f;
		GameData.obj.Load();
		GameData.obj.ctr++;
		loadtext.fontSize=(int)(0.06f*Screen.width);
		// ctr runs 2, 3, 4, 5. On reaching 5 it resets to 1, so ads appear on every fourth pass
		// once the counter is cycling.
		if(GameData.obj.ctr==5){
			GameData.obj.ctr=1;
			GameData.obj.Save();
			ads.SetActive(true);
		}
		else{
			LoadGame();
		}
		GameData.obj.Save();
	}
	
	void LoadGame(){
		StartCoroutine(LStart());
	}
	private IEnumerator LStart(){
		AsyncOperation async = Application.LoadLevelAsync(3); 
		yield return async;
	}
}
