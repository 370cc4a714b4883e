/*
 * Handles the in-game pause, quit and navigation buttons. Each handler plays the click sound only
 * when "SoundOnOff" is 0, then stops or restores time and audio, shows or hides pauseCanvas or
 * QuitCanvas, or loads another scene. Several handlers show an admob interstitial and immediately
 * request the next one. NextLevel sets the static levelbool, which PlayScreen.Start reads to open
 * its level canvas directly.
 */
using UnityEngine;
using admob;

public class PauseSetting : MonoBehaviour
{
	public Canvas pauseCanvas;
	public	Canvas	QuitCanvas;
	public AudioSource button;
	public static bool levelbool=false;
	// Use this for initialization
	void Start () {

		admob.Admob.Instance().loadInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
				if(Input.GetKey(KeyCode.Escape))
		{
			// A tiny nonzero scale nearly freezes play while the quit prompt is up; NoBtn puts it
			// back to 1.
			Time.timeScale=0.0000001f;
						QuitCanvas.enabled = true;
		}		
	}
	public void pause()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}

		// Time and audio stay stopped until a handler here sets timeScale back to 1 and unpauses
		// AudioListener.
		Time.timeScale=0;
		pauseCanvas.enabled = true;
		
		AudioListener.pause=true;
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}

	public void Restart(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		// Time.timeScale and AudioListener.pause outlive a scene load, so they are reset before
		// reloading.
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}
	
	public void Resume(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		pauseCanvas.enabled = false;
		
		
	}
	
	public void MainMenu(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("Loading");
		
	}
	public void YesBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("Loading");
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}
	public void NextLevel(){
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.LoadLevel("PlayScreen");
		levelbool=true;
	}
	public void NoBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		QuitCanvas.enabled = false;
	}
	public	void Rate()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.daldalor.extreme.pilot.flight.sim");

	}
}
