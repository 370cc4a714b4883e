/*
 * Runs the menu scene by switching which of six canvases is enabled: start, truck, level, shop,
 * quit and loading. Start syncs the sound icons with "SoundOnOff" (0 on, 1 off). It then either
 * opens the level canvas directly when PauseSetting.levelbool was set by a finished level,
 * clearing the flag, or shows only the start canvas. Button handlers play the click sound when
 * sound is on, move between canvases, open store pages, toggle sound, or load the Main scene.
 */
using UnityEngine;
using admob;

public class PlayScreen : MonoBehaviour
{
	public Canvas StartCanvas;
	public	Canvas LevelCanvas;
	public Canvas	QuitCanvas;
	public Canvas	LoadingCanvas;
	public Canvas	TruckCanvas;
	public Canvas	ShopCanvas;
	 static int SoundOnOff;
	public AudioSource button;
	public GameObject soundon;
	public GameObject soundoff;
	 static int winning;
	// Use this for initialization
	void Start () {
		
		SoundOnOff=0;
		// Writes the current value back, which stores 0 when the key was missing.
		PlayerPrefs.SetInt("SoundOnOff",PlayerPrefs.GetInt("SoundOnOff"));
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			soundon.SetActive(true);
			soundoff.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SoundOnOff")==1)
		{
			
		soundon.SetActive(false);
		soundoff.SetActive(true);
		}

		// Clearing the flag means only the first menu load after NextLevel skips to level
		// selection. In this branch the other canvases keep whatever state the scene gives them.
		if(PauseSetting.levelbool==true)
		{
			LevelCanvas.enabled=true;
			PauseSetting.levelbool=false;
		}
		else
		{
			LevelCanvas.enabled=false;
			QuitCanvas.enabled = false;
			TruckCanvas.enabled=false;
			ShopCanvas.enabled=false;
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = true;

		}

		admob.Admob.Instance().loadInterstitial();


	
	}
	// Update is called once per frame
	void Update () {
		
		// GetKey stays true for every frame the key is held, so this applies the same canvas state
		// again on each of those frames.
		if(Input.GetKey(KeyCode.Escape))
		{
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = false;
			LevelCanvas.enabled=false;
			ShopCanvas.enabled=false;
			TruckCanvas.enabled=false;
			QuitCanvas.enabled = true;
		}		

	}
	public void YesBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}

		Application.Quit();
	}
	public void NoBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		LoadingCanvas.enabled = false;
		LevelCanvas.enabled=false;
		QuitCanvas.enabled = false;
		TruckCanvas.enabled=false;
		ShopCanvas.enabled=false;
		StartCanvas.enabled = true;
		
	}
	public void play()
	{if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}

		StartCanvas.enabled = false;
		TruckCanvas.enabled=true;
	
	}
	public	void Rate()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.daldalor.extreme.pilot.flight.sim");
		
	}

	public	void MoreGames()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		
	Application.OpenURL("https://play.google.com/store/apps/developer?id=ValdeLix");
		
	}
	
	public void soud()
	{
		// Switches between 0 and 1, and the click plays only when turning sound back on. Any other
		// stored value matches neither branch and changes nothing.
		if (PlayerPrefs.GetInt("SoundOnOff") == 0) {
			soundon.SetActive(false);
			soundoff.SetActive(true);
			PlayerPrefs.SetInt("SoundOnOff", 1);
		} else if (PlayerPrefs.GetInt("SoundOnOff") == 1) {
			button.Play();
			soundon.SetActive(true);
			soundoff.SetActive(false);
			
			PlayerPrefs.SetInt("SoundOnOff", 0);
		}
	}
	public void TruckbackBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		StartCanvas.enabled = true;
		TruckCanvas.enabled=false;
	}

	public void LevelbackBtn()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		LevelCanvas.enabled=false;
		TruckCanvas.enabled=true;
	}
	public void Select()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		LevelCanvas.enabled=true;
		TruckCanvas.enabled=false;
		
	}

	public void Game(){
		// The scene switch happens after this frame, so the loading canvas and the interstitial
		// calls below still run in this scene.
		Application.LoadLevel("Main");
		LoadingCanvas.enabled = true;
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}
	public void Shop(){

		LevelCanvas.enabled=false;
		QuitCanvas.enabled = false;
		TruckCanvas.enabled=false;
		LoadingCanvas.enabled = false;
		StartCanvas.enabled = false;
		ShopCanvas.enabled = true;
		
		
	}
	/// <summary>
	/// Shop hides every other canvas, so going back re-enables only the start canvas.
	/// </summary>
	public void ShopBack(){
		
		StartCanvas.enabled = true;
		ShopCanvas.enabled = false;
	}
	public void pRADOzOHAIN()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.daldalor.crazy.hill.prado.driving");
	}
	public	void ChinaBus()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();
		}
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.daldalor.wedding.city.limo.car.sim");
	}
}
