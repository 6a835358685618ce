/*
 * Shows the mission briefing before a round. It reads the same "LevelLoaded" and "SelectAnimal"
 * prefs, using the same level table as GameController, so the two tables must be kept in step. It
 * activates one preview model and builds an objective sentence. That sentence is typed out one
 * character every 0.1 s with a typing sound, and only then is the play button enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HintController : MonoBehaviour
{
	public GameObject Stag;
	public GameObject Bear;
	public GameObject Boar;
	public GameObject Wolf;
	public GameObject Fox;
	public GameObject Rhino;
	public Text obj;
	public string animalName;
	float gameTime;
	/// <summary>
	/// A float, so the text shows whole values: 1f is printed as "1".
	/// </summary>
	float gameTarget;
	int headShot;
	int bodyShot;
	string objText;
	public AudioSource Typingsound;
	public Button btnLetsPlay;
	void Start ()
	{
		btnLetsPlay.interactable=false;
		if(PlayerPrefs.GetInt("LevelLoaded")==0)
		{
			gameTime = 30;
			gameTarget = 1;
			headShot = 0;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==1)
		{
			gameTime = 30;
			gameTarget = 1;
			headShot = 1;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==2)
		{
			gameTime = 60;
			gameTarget = 2;
			headShot = 0;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==3)
		{
			gameTime = 60;
			gameTarget = 2;
			headShot = 1;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==4)
		{
			gameTime = 60;
			gameTarget = 2;
			headShot = 2;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==5)
		{
			gameTime = 90;
			gameTarget = 3;
			headShot = 2;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==6)
		{
			gameTime = 120;
			gameTarget = 4;
			headShot = 1;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==7)
		{
			gameTime = 120;
			gameTarget = 4;
			headShot = 3;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==8)
		{
			gameTime = 150;
			gameTarget = 5;
			headShot = 1;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==9)
		{
			gameTime = 150;
			gameTarget = 5;
			headShot = 3;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==10)
		{
			gameTime = 150;
			gameTarget = 5;
			headShot = 5;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==11)
		{
			gameTime = 180;
			gameTarget = 6;
			headShot = 3;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==12)
		{
			gameTime = 180;
			gameTarget = 6;
			headShot = 6;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==13)
		{
			gameTime = 180;
			gameTarget = 7;
			headShot = 5;
		}
		else if(PlayerPrefs.GetInt("LevelLoaded")==14)
		{
			gameTime = 180;
			gameTarget = 8;
			headShot = 8;

		}

		if(PlayerPrefs.GetInt("SelectAnimal")==1)
		{
			animalName = "Stag";
			Stag.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==2)
		{
			animalName = "Bear";
			Bear.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==3)
		{
			animalName = "Boar";
			Boar.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==4)
		{
			animalName = "Wolf";
			Wolf.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==5)
		{
			animalName = "Fox";
			Fox.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==6)
		{
			animalName = "Rhino";
			Rhino.SetActive(true);
		}

		// Three wordings: no head shots required, every kill a head shot, or a count. Example:
		// level 9 with Stag gives "Kill 5 Stag with 3 Head shot in 150 seconds ". Level 12 has 6
		// == 6, so it uses the all-head-shot wording.
		if(headShot == 0)
		{
			objText = "Kill "+gameTarget+" "+animalName+" in "+gameTime+" seconds ";
		}
		else if(headShot == gameTarget)
		{
			objText = "Kill "+gameTarget+" "+animalName+" with Head shot in "+gameTime+" seconds ";
		}
		else
		{
			objText = "Kill "+gameTarget+" "+animalName+" with "+headShot+" Head shot in "+gameTime+" seconds ";
		}
		StartCoroutine(ObjHint());
	}
	
	public void GameStart()
	{
		
	}	

	/// <summary>
	/// A 40-character objective takes about four scaled seconds. If timeScale is 0 the typing
	/// stalls and the button stays disabled.
	/// </summary>
	public IEnumerator ObjHint(){
		
		obj.text=string.Empty;
		foreach (char letter in objText){
			obj.text += letter;
			TypingSoundCntorl();
			yield return new WaitForSeconds (0.1f);
		}
		btnLetsPlay.interactable=true;

	}

	/// <summary>
	/// Plays Typingsound's clip through this object's audio component rather than through
	/// Typingsound, so overlapping ticks do not cut each other off.
	/// </summary>
	public void TypingSoundCntorl()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			audio.PlayOneShot(Typingsound.clip);
		}
	}
}
