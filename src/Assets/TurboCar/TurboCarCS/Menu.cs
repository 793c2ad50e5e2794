/*
 * Menu scene that shows an AdMob banner and requests interstitials. It loads scene 3 through
 * LoadGame, either 4 s after Start or when an interstitial closes, fails to load or leaves the
 * app.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AdMobPlugin))]

public class Menu : MonoBehaviour
{
	public bool done;

	private const string AD_UNIT_ID = "ADMOB_BANNER_UNIT_ID";
	private const string INTERSTITIAL_ID = "ADMOB_INTERSTITIAL_UNIT_ID";
	private AdMobPlugin admob = null;
	
	public GUIText loadtext;
	
	public bool again;

	private void Start()
	{
		loadtext.fontSize=(int)(0.06f*Screen.width);
		
		done=false;
		again=false;
		// get plugin instance
		admob = GetComponent<AdMobPlugin>();
		
		// create ad banner
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.Banner, true, INTERSTITIAL_ID,false);
		
		// request an ad 
		admob.RequestAd();
		
		// This timer makes the game load even if no interstitial event ever arrives.
		Invoke("LoadGame",4.0f);
	}
	
	private void OnEnable()
	{
		// bind events (simple trace)
		AdMobPlugin.AdClosed += () => Debug.Log("AdClosed");
		AdMobPlugin.AdFailedToLoad += () => Debug.Log("AdFailedToLoad");
		AdMobPlugin.AdLeftApplication += () => Debug.Log("AdLeftApplication");
		AdMobPlugin.AdOpened += () => Debug.Log("AdOpened");
		// These three handlers set done, which Update turns into a single LoadGame call.
		AdMobPlugin.InterstitialClosed += () => {Debug.Log("InterstitialClosed");done=true;};
		AdMobPlugin.InterstitialFailedToLoad += () => {Debug.Log("InterstitialFailedToLoad");done=true;};
		AdMobPlugin.InterstitialLeftApplication += () => {Debug.Log("InterstitialLeftApplication");done=true;};
		AdMobPlugin.InterstitialOpened += () => Debug.Log("InterstitialOpened");
		// The interstitial is shown as soon as it reports it has loaded.
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	
	void OnDisable()
	{
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	
	void HandleInterstitialLoaded()
	{
		// display interstitial
		admob.ShowInterstitial();
	}
	
	void OnGUI()
	{
		// OnGUI can run more than once per frame, so a request is issued on every GUI pass.
		admob.RequestInterstitial();
	}		
	
	void Update () {
		// again makes the done-triggered load run only once.
		if(done && !again){
			again=true;
			LoadGame();
		}
	}
	
	void LoadGame(){
		// Saved data is reloaded before the asynchronous scene load starts.
		GameData.obj.Load();
		StartCoroutine(LStart());
	}
	
	private IEnumerator LStart(){
		AsyncOperation async = Application.LoadLevelAsync(3); 
		yield return async;
	}
}
