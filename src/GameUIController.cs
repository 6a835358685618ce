/*
 * Maps a button name to an action according to which menu object is active: PauseMenu, GameOver,
 * LevelUp, or none, meaning in play. Menus are changed by sending LoadMenu or UnLoadMenu to the
 * object named GameManager, and scenes are reloaded through Application. The click sound plays
 * only when the "sound" pref is 1.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour
{
	public AudioSource btnSound;
	MenuManager menu;
	void Start ()
	{
	}
	
	public void BtnControl(string btnName)
	{
		
		// Find sees only active objects, and the first match wins, so a pause menu takes
		// precedence over the others.
		if(GameObject.Find("PauseMenu"))
		{
			if(btnName=="Resume")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);			
				Time.timeScale = 1.0f;
				
			}
			
			if(btnName=="Retry")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				// timeScale persists across scene loads, so it is restored before the reload.
				Time.timeScale = 1.0f;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
			}	
			
			if(btnName == "Main")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				Time.timeScale = 1.0f;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(0);
			}
			
		}
		else if(GameObject.Find("GameOver"))
		{
			if(btnName=="Retry")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				Time.timeScale = 1.0f;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			
			if(btnName == "Main")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				Application.LoadLevel("MainMenu");
			}
			
		}
		else if(GameObject.Find("LevelUp"))
		{
			Debug.Log("Level complete");
			if(btnName=="Next")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				// Next acts only when "Levelup" is 6, returning to scene 0; any other tier does
				// nothing.
				if(PlayerPrefs.GetInt("Levelup")==6)
				{
					Application.LoadLevel(0);
				}
				else
				{
				}        

				
			}
			
			if(btnName == "Main")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				Debug.Log("main button press");
				Application.LoadLevel("MainMenu");
			}
			
			if(btnName=="Retrys")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
				btnSound.Play();
				}
				Time.timeScale = 1.0f;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
			}
		}
		else
		{
			// In play, the click plays for any button name, even when Pause is refused below.
			if(PlayerPrefs.GetInt("sound")==1)
			{
			btnSound.Play();
			}		
			if(btnName=="Pause")
			{
				if(GameObject.Find("PauseMenu")||GameObject.Find("LevelUp")||GameObject.Find("GameOver"))
				{
					return;
				}
				else
				{
					// Pausing shows an interstitial if one is available, then shows menu 1 and
					// freezes time.
					if(Heyzap.HZInterstitialAd.IsAvailable())
					{
						Heyzap.HZInterstitialAd.Show();
					}
					GameObject.Find("GameManager").SendMessage("LoadMenu",1);
					Time.timeScale = 0.0f;
				}
				
			}
		}
	}
	
}
