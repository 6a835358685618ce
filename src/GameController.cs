/*
 * Runs one timed hunting round. Start reads the saved level and animal choice, sets the time
 * limit, kill target and required head shots, and activates that many distinct, randomly chosen
 * animals of the chosen species. Update counts the clock down, hides the player while a pause,
 * complete or fail menu exists, shows the kill count, and picks one outcome. targetCounter,
 * headShotCounter, isAttack and ishit are public and never raised here, so they are driven from
 * outside. The isGameEnd latch lets only one end coroutine start; that coroutine freezes time,
 * swaps menus through MenuManager and, on a win, writes unlock flags.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject hitText;
    public bool ishit;
    public Text target;
    public Text timer;
    public Text hint;
    private string timerText = string.Empty;
    /// <summary>
    /// Static, so it is shared and outlives a scene reload; Start resets it for that reason.
    /// </summary>
    public static bool isTimeUp = false;
    public string animalName;
    float gameTime;
    int gameTarget;
    float levelTime;
    public int targetCounter;
    MenuManager menu;
    int startPoint, endPoint;
    public bool isAttack;
    public bool isGameOver;
    public bool isLevelComplete;
    public GameObject[] Stag;
    public GameObject[] Bear;
    public GameObject[] Boar;
    public GameObject[] Wolf;
    public GameObject[] Fox;
    public GameObject[] Rhino;
    public Image hit;
    public AudioClip[] attack;
    /// <summary>
    /// A permutation of the indices of the chosen species array, filled by DecimalRandomGenerate;
    /// only its first gameTarget entries are used.
    /// </summary>
    public int[] randomNumbers;
    public GameObject player;
    int headShot;
    public int headShotCounter;
	/// <summary>
	/// Latches once the final-seconds countdown sound has been considered, so it is started at most
	/// once per round.
	/// </summary>
	bool GameEndTimer;
	/// <summary>
	/// Set by whichever outcome fires first; later frames check it so a second end coroutine never
	/// starts.
	/// </summary>
	bool isGameEnd;
	public AudioSource TimerSound;
	DamageManager PlayerHealth;
	public GameObject actionPreset;
	void Start()	
	{
		UnityEngine.Advertisements.Advertisement.Initialize("UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.Start("HEYZAP_PUBLISHER_ID", 0);
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		player.SetActive(true);
	  	GameEndTimer=false;
		isTimeUp = false;
		isGameEnd = false;
		actionPreset.SetActive (true);
		headShotCounter = 0;
		isGameOver = false;
		isLevelComplete = false;
		// Both end coroutines leave timeScale at 0, and timeScale is global across scene loads, so
		// a new round must restore it.
		Time.timeScale = 1.0f;
		targetCounter = 0;
		menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		PlayerHealth=GameObject.Find("Player").GetComponent<DamageManager>();

		// For a level index outside 0–14, gameTime and gameTarget stay 0. The first Update shows
		// 00:00, drops gameTime below 0 and takes the game-over branch, and the latch then blocks
		// the 0 == 0 completion check.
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

		// Example: level 5 with six Stag objects gives a permutation such as {4,0,5,1,3,2}; the
		// first three, 4, 0 and 5, are activated.
		if(PlayerPrefs.GetInt("SelectAnimal")==1)
		{
			animalName = "Stag";
			DecimalRandomGenerate(Stag.Length);
			for(int i = 0;i<gameTarget;i++)
			{
				Stag[randomNumbers[i]].SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==2)
		{
			animalName = "Bear";
			DecimalRandomGenerate(Bear.Length);
			for(int i = 0;i<gameTarget;i++)
			{	
				Bear[randomNumbers[i]].SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==3)
		{
			animalName = "Boar";
			DecimalRandomGenerate(Boar.Length);
			for(int i = 0;i<gameTarget;i++)
			{
				Boar[randomNumbers[i]].SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==4)
		{
			animalName = "Wolf";
			DecimalRandomGenerate(Wolf.Length);
			for(int i = 0;i<gameTarget;i++)
			{
				Wolf[randomNumbers[i]].SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==5)
		{
			animalName = "Fox";
			DecimalRandomGenerate(Fox.Length);
			for(int i = 0;i<gameTarget;i++)
			{
				Fox[randomNumbers[i]].SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")==6)
		{
			animalName = "Rhino";
			DecimalRandomGenerate(Rhino.Length);
			for(int i = 0;i<gameTarget;i++)
			{
				Rhino[randomNumbers[i]].SetActive(true);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Find returns only active objects, so the presence of a menu object stands for that menu
		// being shown.
		if(GameObject.Find("Pause_Menu")||GameObject.Find("LevelComplete_Menu")||GameObject.Find("LevelFail_Menu")||isGameOver)
		{	
			
			player.SetActive(false);
		}
		else
		{
			player.SetActive(true);
		}

		// The time is formatted before it is decremented, so it shows the value at the start of
		// the frame. Example: 75.4 gives minutes 1 and seconds 15, shown as "01:15".
		if(gameTime >= 0f && !isTimeUp)
		{
			int minutes = Mathf.FloorToInt(gameTime/60f);
			int seconds = Mathf.FloorToInt(gameTime-minutes*60);
			gameTime -= Time.deltaTime;
			timerText = string.Format ("{00:00}:{01:00}", minutes,seconds);
			timer.text = timerText;

			// The latch is set even when sound is off, so turning sound on later in the round does
			// not start the countdown.
			if(!GameEndTimer && gameTime<11 && !isGameOver && !isLevelComplete){
				if(PlayerPrefs.GetInt("sound")==1)
				{
				TimerEnd();
				}
				GameEndTimer=true;
			}

		}	
		target.text = targetCounter +" / "+ gameTarget;
		if(ishit)
		{
			StartCoroutine(Wait());
		}
		// Time out or an attack fails the round. gameTime stays at or below 0 on later frames,
		// which is why isGameEnd is checked again below.
		if(gameTime <= 0f || (isAttack && !isGameEnd))
		{	
			// While a menu is open this returns from Update, which also skips the completion check
			// below.
			if(GameObject.Find("Pause_Menu")||GameObject.Find("LevelComplete_Menu")||GameObject.Find("LevelFail_Menu")||isGameOver)
			{
				return;
			}
			if(isAttack)
				hit.enabled = true;
			if(isGameEnd)
				return;
			
			isGameEnd = true;
			isTimeUp = true;
			isGameOver = true;
			Debug.Log("level over"+ headShotCounter);
			StartCoroutine(WaitGameOver());
		}

		// Reaching the kill target wins only with enough head shots. Example: level 7 needs 4
		// kills and 3 head shots, so 4 kills with 2 head shots ends the round as a failure.
		if(targetCounter == gameTarget && !isGameEnd)
		{
			if(GameObject.Find("Pause_Menu")||GameObject.Find("LevelComplete_Menu")||GameObject.Find("LevelFail_Menu")||isLevelComplete)
			{
				return;
			}
			if(headShotCounter >= headShot)
			{
				if(isGameEnd)

					return;
				
				isGameEnd = true;
				isTimeUp = true;
				Debug.Log("level complete"+ headShotCounter);
				isLevelComplete = true;
				StartCoroutine(WaitLevelComplete());
			}
			else
			{
				if(isAttack)
					hit.enabled = true;
				isGameEnd = true;
				isTimeUp = true;
				isGameOver = true;
				Debug.Log("level over"+ headShotCounter);
				StartCoroutine(WaitGameOver());
			}

		}
		else if(targetCounter == gameTarget && headShot != headShotCounter)
		{

			if(GameObject.Find("Pause_Menu")||GameObject.Find("LevelComplete_Menu")||GameObject.Find("LevelFail_Menu")||isGameOver)
			{
				return;
			}
		}
	}

	public void TimerEnd(){
		StartCoroutine(EnumTimerEnd());
	}
	/// <summary>
	/// Plays the tick, then restarts itself each second until the round ends. WaitForSeconds uses
	/// scaled time, so the chain also stalls while timeScale is 0.
	/// </summary>
	public IEnumerator EnumTimerEnd(){
		TimerSound.Play();
		yield return new WaitForSeconds (1.0f);
		if(!isGameOver&&!isLevelComplete){
		StartCoroutine(EnumTimerEnd());
		}
	}
	/// <summary>
	/// Shows hitText for two scaled seconds, then clears ishit.
	/// </summary>
	IEnumerator Wait()
	{
		hitText.SetActive(true);	
		yield return new WaitForSeconds(2.0f);
		hitText.SetActive(false);
		ishit = false;
	}

	/// <summary>
	/// Same behaviour as Wait.
	/// </summary>
	IEnumerator WaitHint()
	{
		
		hitText.SetActive(true);	
		yield return new WaitForSeconds(2.0f);
		hitText.SetActive(false);
		ishit = false;

	}
	
	/// <summary>
	/// On an attack, plays the clip at index SelectAnimal − 1 through this object's audio
	/// component. After two seconds it hides the hit overlay, freezes time, shows menu 1 and hides
	/// menu 3, then shows a video ad if one is ready.
	/// </summary>
	IEnumerator WaitGameOver()
	{


		if(isAttack)
		{
			if(PlayerPrefs.GetInt("SelectAnimal")==1)
			{
				animalName = "Stag";
				audio.PlayOneShot(attack[0]);
			}
			else if(PlayerPrefs.GetInt("SelectAnimal")==2)
			{
				animalName = "Bear";
				audio.PlayOneShot(attack[1]);
			}
			else if(PlayerPrefs.GetInt("SelectAnimal")==3)
			{
				animalName = "Boar";
				audio.PlayOneShot(attack[2]);
			}
			else if(PlayerPrefs.GetInt("SelectAnimal")==4)
			{
				animalName = "Wolf";
				audio.PlayOneShot(attack[3]);
			}
			else if(PlayerPrefs.GetInt("SelectAnimal")==5)
			{
				animalName = "Fox";
				audio.PlayOneShot(attack[4]);
			}
			else if(PlayerPrefs.GetInt("SelectAnimal")==6)
			{
				animalName = "Rhino";
				audio.PlayOneShot(attack[5]);
			}
		}
		yield return new WaitForSeconds(2.0f);
		hit.enabled = false;
		// The freeze comes after the wait because WaitForSeconds counts scaled time and would
		// never finish at a timeScale of 0.
		Time.timeScale = 0.0f;
		actionPreset.SetActive (false);
		menu.LoadMenu(1);	
		menu.UnLoadMenu(3);	
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show();
		} 
	}
	
	/// <summary>
	/// Unlock keys are "&lt;animal&gt;_Level_&lt;LevelLoaded+1&gt;". Example: animal 2 at level 4
	/// sets "2_Level_5" to 1; that key is now 1, so "Animal_3" is also set to 1.
	/// </summary>
	IEnumerator WaitLevelComplete()
	{
		yield return new WaitForSeconds(3.0f);
		menu.LoadMenu(2);	
		menu.UnLoadMenu(3);
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		int levelUnlock=PlayerPrefs.GetInt("LevelLoaded")+1;
		int animalUnlock=PlayerPrefs.GetInt("SelectAnimal")+1;
		PlayerPrefs.SetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_"+levelUnlock,1);
		if(PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectAnimal")+"_Level_5")==1) {
			PlayerPrefs.SetInt("Animal_"+animalUnlock,1) ;
						}
		Time.timeScale = 0.0f;
		actionPreset.SetActive (false);
	}

	/// <summary>
	/// Builds a random permutation of 0..genPos−1 by rejection. The integer Range call excludes its
	/// maximum, and each duplicate steps i back so that slot is drawn again. Example with genPos 3:
	/// 2, then 2 again (redrawn), then 0, then 1 gives {2,0,1}. A genPos of 0 gives an empty array.
	/// </summary>
	public void DecimalRandomGenerate(int genPos){
		int i=0;
		
		randomNumbers = new int[genPos];
		
		
		for (i=0; i<randomNumbers.Length; i++)
		{
			bool notdone=false;
			randomNumbers[i] = UnityEngine.Random.Range(0,genPos);
			
			
			for (int j=0;j<i;j++)
			{
				if (randomNumbers[j] == randomNumbers[i])
				{
					notdone = true;
					break;
				}
			}
			
			if (notdone)
			{
				i--;          
			}   
			
		}
	}	
}
