/*
 * Shows and cycles the body colour of a vehicle model by swapping the first material slot on its
 * renderer, and keeps the choice in the "BusColour" preference. Start applies the saved index. clr
 * and clrBack step forward or back through the four entries of colour. Each step either saves the
 * new index or, when that colour's unlock flag ("clr1" to "clr3") is 0, shows AdPan and hides
 * SelectBtn instead. The static Mats array is shared by all three methods and compared by
 * reference against colour to tell which entry is current.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClrScript : MonoBehaviour
{
 /// <summary>
 /// Working copy of TrainBody's material array. Renderer.materials hands back an array, so every
 /// change to Mats[0] here is followed by assigning the array back to the renderer.
 /// </summary>
 public static Material[]	Mats;
/// <summary>
/// Needs at least four materials. Index 0 has no unlock flag, and indices 1 to 3 match the flags
/// clr1 to clr3 and the saved BusColour values.
/// </summary>
public	Material[] colour;
	public GameObject TrainBody;
    public static int BusColour;
	public GameObject AdPan;
	public GameObject SelectBtn;
	// Use this for initialization
	void Start () {



		Mats = TrainBody.GetComponent<Renderer>().materials;
		// A missing key reads as 0 and picks colour[0]. A saved value outside 0 to 3 matches no
		// branch and leaves the renderer's own material in slot 0.
		if (PlayerPrefs.GetInt("BusColour")==0)
		{
			
			Mats[0] = colour[0];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		


		}
		else if(PlayerPrefs.GetInt("BusColour")==1)
		{
			
			Mats[0] = colour[1];
			TrainBody.GetComponent<Renderer>().materials = Mats;
				
			
		}
		else if(PlayerPrefs.GetInt("BusColour")==2)
		{
			
			Mats[0] = colour[2];
			TrainBody.GetComponent<Renderer>().materials = Mats;
				
			
		}
		else if(PlayerPrefs.GetInt("BusColour")==3)
		{
			
			Mats[0] = colour[3];
			TrainBody.GetComponent<Renderer>().materials = Mats;
				
			
		}
	}

	void Update(){
		print ("clrScripot   "+ Mats[0]);
	}
	public void clr(){
		// The current entry is found by reference comparison of Mats[0] with colour. If slot 0
		// holds none of the four, no branch runs and nothing changes. Example: while colour[1] is
		// shown, the step moves to colour[2] and checks clr2.
		if(Mats[0]==colour[0])
		{
			Mats[0] = colour[1];
			TrainBody.GetComponent<Renderer>().materials = Mats;

			// A locked colour is still displayed as a preview, but BusColour keeps its previous
			// value, so the next Start restores the last saved choice.
			if(PlayerPrefs.GetInt("clr1")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("clr1")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
					
				PlayerPrefs.SetInt("BusColour", 1);
			}
		}
		else if(Mats[0]==colour[1])
		{
			Mats[0] = colour[2];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		
			if(PlayerPrefs.GetInt("clr2")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			} 
			else if(PlayerPrefs.GetInt("clr2")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
					
				PlayerPrefs.SetInt("BusColour", 2);
			}
		}
		else if(Mats[0]==colour[2])
		{
			Mats[0] = colour[3];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		
			if(PlayerPrefs.GetInt("clr3")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("clr3")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
					
				PlayerPrefs.SetInt("BusColour", 3);
			}
		}
		else if(Mats[0]==colour[3])
		{
			// Wrapping back to colour[0] needs no unlock check, so this branch always hides AdPan,
			// shows SelectBtn and saves 0.
			Mats[0] = colour[0];
			AdPan.SetActive(false);
			SelectBtn.SetActive(true);
				
			PlayerPrefs.SetInt("BusColour", 0);
			
			TrainBody.GetComponent<Renderer>().materials = Mats;
		}
	}
	public void clrBack(){
		// Mirrors clr, stepping 0→3→2→1→0. The unlock flag checked is the one for the colour being
		// moved to.
		if(Mats[0]==colour[0])
		{
			Mats[0] = colour[3];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		
			if(PlayerPrefs.GetInt("clr3")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("clr3")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);	
				PlayerPrefs.SetInt("BusColour", 3);
			}
		}
		else if(Mats[0]==colour[3])
		{
			Mats[0] = colour[2];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		
			if(PlayerPrefs.GetInt("clr2")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("clr2")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
					
				PlayerPrefs.SetInt("BusColour", 2);
			}
		}
		else if(Mats[0]==colour[2])
		{
			Mats[0] = colour[1];
			TrainBody.GetComponent<Renderer>().materials = Mats;
		
			if(PlayerPrefs.GetInt("clr1")==0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if(PlayerPrefs.GetInt("clr1")==1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
					
				PlayerPrefs.SetInt("BusColour", 1);
			}
		}
		else if(Mats[0]==colour[1])
		{
			Mats[0] = colour[0];
			AdPan.SetActive(false);
			SelectBtn.SetActive(true);
				
			PlayerPrefs.SetInt("BusColour", 0);
			
			TrainBody.GetComponent<Renderer>().materials = Mats;
		}
	}
	

}
