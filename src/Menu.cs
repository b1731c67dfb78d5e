/*
 * Runs the main menu: on start it shows a bottom banner ad, keeps the screen awake and restores
 * the saved mute state, while button handlers toggle sound, open web pages, confirm quitting, or
 * show an ad during a two-second loading wait before Level1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using admob;

public class Menu : MonoBehaviour {
	public Transform loading;
	public Transform quit;
	public Transform soundOn;
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_CENTER, 0);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// A stored 1 means muted; a missing key reads as 0, so sound plays on first launch.
		if (PlayerPrefs.GetInt ("audio") == 1) {
			AudioListener.pause = true;
			AudioListener.volume = 0.0f;
			soundOn.gameObject.SetActive(false);
		}
	}
	void Update () {
		// GetKey is true every frame the key is held, so the quit panel keeps being re-shown.
		if (Input.GetKey (KeyCode.Escape)) {
			quit.gameObject.SetActive(true);
		}
	}
	public void Play(){
		loading.gameObject.SetActive (true);
		if (Application.platform == RuntimePlatform.Android) {
		}
		StartCoroutine (LoadLevel ());
		ShowAd ();
	}
	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
	}
	public void SoundOn(){
		// Each toggle acts only when the saved state differs, so repeated taps change nothing.
		if (PlayerPrefs.GetInt ("audio") == 0) {
			PlayerPrefs.SetInt ("audio", 1);
			AudioListener.pause = true;
			AudioListener.volume = 0.0f;
			soundOn.gameObject.SetActive(false);
		}
	}
	public void SoundOff(){
		if (PlayerPrefs.GetInt ("audio") == 1) {
			PlayerPrefs.SetInt ("audio", 0);
			AudioListener.pause = false;
			AudioListener.volume = 1.0f;
			soundOn.gameObject.SetActive(true);
		}
	}
	public void Fb(){
		Application.OpenURL ("https://www.facebook.com/samplepage");
	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Apps");
	}
	public void QuitYes(){
		Application.Quit ();
	}
	public void QuitNo(){
		quit.gameObject.SetActive (false);
	}
	public void ShowAd(){
		// Skips silently when no ad is ready.
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}
	}
	IEnumerator LoadLevel(){
		// The delay keeps the loading panel on screen before the scene switches.
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Level1");
	}
}
