/*
 * Drives a level-select screen. Each LevelN handler stores its number in the "LevelNumber"
 * preference, and Game loads the Main scene. Start raises the "lockCity" high-water mark to the
 * stored level number and makes the level buttons up to it interactable.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour {
	public GameObject[] levelbtn;
	// Use this for initialization
	void Start () {

		// lockCity only ever grows here, so choosing a lower level never locks higher ones again.
		if(PlayerPrefs.GetInt("lockCity")<PlayerPrefs.GetInt("LevelNumber"))
		{
			PlayerPrefs.SetInt("lockCity",PlayerPrefs.GetInt("LevelNumber"));
		}
		
		
	// Unlocks the first lockCity-1 buttons. With lockCity 4, indices 0 to 2 become interactable;
	// at 0 or 1 the loop does nothing. levelbtn must hold at least lockCity-1 entries.
	for(int i=0;i<PlayerPrefs.GetInt("lockCity")-1;i++)
		{
		        levelbtn[i].GetComponent<Button>().interactable=true;
		        
	}
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Level1(){

		PlayerPrefs.SetInt("LevelNumber",1);
	}
	public void Level2(){
			PlayerPrefs.SetInt("LevelNumber",2);
	}
	public void Level3(){
			PlayerPrefs.SetInt("LevelNumber",3);
	}
	public void Level4(){
			PlayerPrefs.SetInt("LevelNumber",4);
	}
	public void Level5(){
			PlayerPrefs.SetInt("LevelNumber",5);
	}
	public void Level6(){
			PlayerPrefs.SetInt("LevelNumber",6);
	}
	public void Level7(){
			PlayerPrefs.SetInt("LevelNumber",7);
	}
	public void Level8(){
			PlayerPrefs.SetInt("LevelNumber",8);
	}
	public void Level9(){
			PlayerPrefs.SetInt("LevelNumber",9);
	}
	public void Level10(){
			PlayerPrefs.SetInt("LevelNumber",10);
	}
	public void Level11(){
			PlayerPrefs.SetInt("LevelNumber",11);
	}
	public void Level12(){
			PlayerPrefs.SetInt("LevelNumber",12);
	}
	public void Level13(){
			PlayerPrefs.SetInt("LevelNumber",13);
	}
	public void Level14(){
			PlayerPrefs.SetInt("LevelNumber",14);
	}
	public void Level15(){
			PlayerPrefs.SetInt("LevelNumber",15);
	}
	public void Game(){

		Application.LoadLevel("Main");
		
	}
}
