/*
 * Sets the click and background volumes from GameData.obj's sound and music flags, muting each one
 * when its flag is off.
 */
using UnityEngine;

public class VehicleSelectionSound : MonoBehaviour {
	public GameObject bgsound;
	public GameObject clksound;
	// Use this for initialization
	void Start () {
		if (GameData.obj.sound)
			clksound.audio.volume = 0.8f;
		else
			clksound.audio.volume = 0;
		if (GameData.obj.music)
			bgsound.audio.volume = 0.1f;
		else
			bgsound.audio.volume = 0;
	}
}
