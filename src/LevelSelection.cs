/*
 * Drives the level-select screen. Each time it is enabled, it shows an ad if one is ready and
 * unlocks level 0 for the selected animal. It then enables only the level buttons whose per-animal
 * flag is 1. Picking a level stores its index and shows a loading object. After a short delay it
 * shows an interstitial and loads the loading scene, and the back button swaps menu panels through
 * MenuManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour
{
	public int num;
	public AudioSource btnSound;
	private Button myButton;
	private MenuManager menu;
	
	public Button[] levelBtn;
	public GameObject loading;


    void OnEnable()
    {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		if(Advertisement.IsReady())
			Advertisement.Show();
		menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		Time.timeScale = 1f;
		// Writing level 0's flag before the loop keeps the first button interactable for whichever
		// animal is selected.
		PlayerPrefs.SetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_0",1);
		for(int i=0;i<=levelBtn.Length-1;i++)
		{
			// Keys join the animal id and the button index, e.g. animal 3 and button 2 give
			// "3_Level_2"; a missing key reads 0, so that button stays disabled.
			if(PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_"+i) == 1)
			{
				levelBtn[i].interactable = true;
			}else{
				levelBtn[i].interactable = false;
			}
		}

    }

	void Update()
	{
	
	}

	public void LevelLoad(int level)
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			btnSound.Play ();
		}

		PlayerPrefs.SetInt ("LevelLoaded", level);

		StartCoroutine (ShowAds ());
	}

	public IEnumerator ShowAds()
	{
		loading.SetActive (true);
		// The first wait keeps the loading object visible before the ad, and the second gives the
		// interstitial a moment before the scene changes.
		yield return new WaitForSeconds (2);

		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("LoadingScene5");
	}
	public void BtnBack()
	{
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();

		if (PlayerPrefs.GetInt ("sound") == 1) {
			btnSound.Play ();
		}
		// Indexes point into MenuManager's menu array: panels 1 and 2 are shown, 3 and 4 hidden.
		menu.LoadMenu(1);
		menu.LoadMenu(2);
		menu.UnLoadMenu(3);
		menu.UnLoadMenu(4);
	
	}
}
