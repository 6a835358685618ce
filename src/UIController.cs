/*
 * Routes UI button presses through BtnControl by name. What a name does depends on which menu
 * object exists in the scene: main menu, pause, level-failed or level-complete. Panels are shown
 * and hidden through MenuManager by index, and a click sound plays when "sound" is 1.
 * Time.timeScale is reset to 1 before leaving a paused scene. Update quits on Escape while the
 * main menu exists.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

public class UIController : MonoBehaviour
{
	public AudioSource btnSound;
	private MenuManager menu;
	public static int counter;
	
	void OnEnable()
	{
		counter = 0;
		menu = GameObject.Find ("MenuManager").GetComponent<MenuManager> ();
	}

	public void BtnControl(string btnName)
	{
		
		// The panel checks are separate ifs, so if two panels exist at once, one name such as
		// "Retry" can act in both.
		if(GameObject.Find ("MainMenu") != null)
		{
			if(btnName == "Play")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				TappxManagerUnity.instance.interstitialShow();
				menu.LoadMenu(1);
				menu.LoadMenu(2);
				menu.UnLoadMenu(0);
			}
			else if(btnName == "Rate")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				// Opens the game's store page in the device's browser or store app.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jungle.sniper.hunting");
			}
			else if(btnName == "More")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
			}

			
		}
		
		if(GameObject.Find ("Pause_Menu") != null)
		{
			if(btnName == "Resume")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				menu.UnLoadMenu(0);
				menu.LoadMenu(3);
				// Clearing GameController.isTimeUp undoes the Pause branch, which sets it true
				// while paused.
				GameController.isTimeUp = false;
				
				// A new interstitial is requested on resume, so one can be ready for the next ad
				// call.
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
				Time.timeScale = 1;
			}
			else if(btnName == "Retry")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Time.timeScale = 1;
				menu.UnLoadMenu(0);
				// Retry leaves LevelLoaded unchanged before loading the loading scene, unlike
				// Next, which increments it.
				Application.LoadLevelAsync("LoadingScene5");
			}
			else if(btnName == "Main")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Time.timeScale = 1;
				menu.UnLoadMenu(0);
				Application.LoadLevelAsync(0);
			}
		}
		
		
		if(GameObject.Find ("LevelFail_Menu") != null)
		{
			if(btnName == "Retry")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Time.timeScale = 1;
				menu.UnLoadMenu(1);
				Application.LoadLevelAsync("LoadingScene5");
				
			}
			else if(btnName == "Main")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Application.LoadLevel ("MainMenu");
			}
		}
		
		
		if(GameObject.Find ("LevelComplete_Menu") != null)
		{
			if(btnName == "Next")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				// When "Levelup" is 8, Next returns to scene 0; otherwise LevelLoaded rises by
				// one, e.g. 3 to 4, before the loading scene loads.
				if(PlayerPrefs.GetInt("Levelup") == 8)
				{
					Application.LoadLevel(0);
				}
				else
				{
					Time.timeScale = 1;
					PlayerPrefs.SetInt("LevelLoaded",PlayerPrefs.GetInt("LevelLoaded")+1);
					Application.LoadLevel ("LoadingScene5");
				}
			}
			else if(btnName == "Main")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Time.timeScale = 1;
				Application.LoadLevel ("MainMenu");
			}
			else if(btnName == "Retry")
			{
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btnSound.Play ();
				}
				Time.timeScale = 1;
				menu.UnLoadMenu(2);
				Application.LoadLevelAsync ("LoadingScene5");
			}
		}
		else
		{
			// This else pairs only with the level-complete check, so Start and Pause act whenever
			// that panel is absent, whatever other panels exist.
			if (btnName == "Start")
			{
				Application.LoadLevel ("GamePlay");
			}
			if(btnName == "Pause")
			{
				// Pause does nothing while a pause, fail or complete panel is shown, so the pause
				// menu cannot stack on top of them.
				if(GameObject.Find ("Pause_Menu") != null ||
				   GameObject.Find ("LevelComplete_Menu") != null ||
				   GameObject.Find ("LevelFail_Menu") != null)
					return;
				menu.LoadMenu(0);
				menu.UnLoadMenu(3);
				GameController.isTimeUp = true;
				
				if(HZInterstitialAd.IsAvailable())
				{
					HZInterstitialAd.Show ();
				}
				// With timeScale at 0, time-based updates freeze; the pause panel's Resume, Retry
				// and Main branches set it back to 1.
				Time.timeScale = 0;
			}
		}
	}
	
	public void Update()
	{
		if(GameObject.Find ("MainMenu") != null)
		{
			// GetKey is true on every frame the key is held, not only when it is first pressed.
			if (Input.GetKey(KeyCode.Escape))
            {
				Application.Quit();
            }
		}
	}
}
