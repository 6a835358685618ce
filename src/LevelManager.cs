/*
 * Runs on each level-select button. Start makes level 1 unlocked for the selected animal and
 * enables a button whose numeric name has its "<animal>_Level_<num>" flag at 1. LevelLoad saves
 * the chosen level and opens the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	
	Button myButton;
	int num;
	MenuManager menu;
	public AudioSource btnSound;
	// Use this for initialization
	void Awake ()
	{
	}
	
	void Start ()
	{
		menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		if(gameObject.GetComponent<Button>())
		{
			myButton = GetComponent<Button>();
			// int.Parse throws if the button's name is not a number.
			num = int.Parse(myButton.name);
		}
		if(PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_1")!=0)
		{
			
		}
		else
		{
			PlayerPrefs.SetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_1",1);
		}
		Debug.Log(PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_"+num));

		if(myButton)
		{
			if(PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_"+num)==1)
			{
				myButton.interactable = true;
			}
			else
			{
				myButton.interactable = false;
			}
		}

		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void LevelLoad(int level)
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			btnSound.Play();
		}
		Application.LoadLevel("LoadingScene5");
		// This is the level index that GameController and HintController read in their Start.
		PlayerPrefs.SetInt("LevelLoaded",level);
	}	
	
	public void BtnBack()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
		btnSound.Play();
		}
		menu.LoadMenu(1);
		menu.UnLoadMenu(2);
		menu.UnLoadMenu(4);
	}
}
