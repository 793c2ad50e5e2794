/*
 * Once GameOver is set, it waits 0.8 s, then mutes the game audio, swaps the live object for the
 * dead one and freezes time.
 */
using UnityEngine;

public class DisplayGameOver : MonoBehaviour {

	public bool done;
	public GameObject live;
	public GameObject dead;
	public GameObject gameaudio;
	
	void Update () {
		// done makes sure CompleteGame is scheduled only once.
		if(done)
			return;
		if(GameData.obj.GameOver){
			done=true;
			Invoke("CompleteGame",0.8f);
		}
	}
	void CompleteGame(){
		gameaudio.SetActive(false);
		live.SetActive(false);
		dead.SetActive(true);
		Time.timeScale=0.0f;
	}
}
