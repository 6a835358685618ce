/*
 * Keeps a kill count for a wave mode. When the count reaches the final threshold for the saved
 * "Levelup" tier, it advances the saved "Level" and shows the end menu. Menus in menues are shown
 * or hidden by index, and hiding one resumes time. Escape quits from the main menu. Damage lowers
 * health and the slider; once health is below zero it sends LoadMenu(2) to the object named
 * GameManager and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManagerS : MonoBehaviour
{
	int TotalEnemy;
	int EnemyCounter;
	public Text total_kill_text;
	public float health = 300f;
	public Slider PlayerHealth;
	public Slider EnemyHealth;
	public GameObject[] menues;
	// Use this for initialization
	
	void Start ()
	{
		// GetInt returns 0 for a missing key, so a fresh install starts with "Level" 2.
		if(PlayerPrefs.GetInt("Level")!=0)
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("Level",2);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameObject.Find("MainMenu")||Application.loadedLevelName=="MainMenu")
			{
				Application.Quit();
			}
		}
	}
	
	void CalculatePlayerHealth(float hp)
	{
		health -= hp;
		PlayerHealth.value -=  hp;
		// The test is strict: starting at 300 with hits of 100, the third hit leaves 0 and the
		// player survives; the fourth goes to −100.
		if(health<0)
		{
			if(!GameObject.Find("GameOver"))
			{
				GameObject.Find("GameManager").SendMessage("LoadMenu",2);
				Instantiate(Resources.Load("HeyzapAds"));
			}
			Time.timeScale = 0;
			Debug.Log("Player dead");
		}
	}
	
	public void LoadMenu(int index)
	{
		menues[index].SetActiveRecursively(true);
		
	}
	
	/// <summary>
	/// Hiding any menu also resumes time.
	/// </summary>
	public void UnLoadMenu(int index)
	{
		menues[index].SetActiveRecursively(false);
		Time.timeScale = 1.0f;
	}
	public void EnemyCount(int enemy)
	{
		EnemyCounter+= enemy;
		Debug.Log("EnemyCounter == "+EnemyCounter);
		total_kill_text.text = EnemyCounter.ToString();
		
		// Only the final count of each tier ends the level: 9, 12, 15, 15 or 18. The checks are
		// equalities, so the added amounts must land exactly on a threshold.
		if(PlayerPrefs.GetInt("Levelup")==0)
		{
			if(EnemyCounter == 3)
			{
				Debug.Log("first way completed");
			}
			else if(EnemyCounter == 6)
			{
				Debug.Log("second Wave");
			}		
			else if(EnemyCounter == 9)
			{
				EnemyCounter =0;
				PlayerPrefSet();
				StartCoroutine(Menu());
				
			}	
		}
		else if(PlayerPrefs.GetInt("Levelup")==1)
		{
			if(EnemyCounter == 4)
			{
			}
			else if(EnemyCounter == 8)
			{
			}		
			else if(EnemyCounter == 12)
			{
				EnemyCounter =0;
				PlayerPrefSet();
				StartCoroutine(Menu());
				
			}	
		}
		
		
		else if(PlayerPrefs.GetInt("Levelup")==2)
		{
			if(EnemyCounter == 5)
			{
			}
			else if(EnemyCounter == 10)
			{
			}		
			else if(EnemyCounter == 15)
			{
				EnemyCounter =0;
				PlayerPrefSet();
				StartCoroutine(Menu());
				
			}	
		}
		
		else if(PlayerPrefs.GetInt("Levelup")==3)
		{
			if(EnemyCounter == 5)
			{
			}
			else if(EnemyCounter == 10)
			{
			}		
			else if(EnemyCounter == 15)
			{
				EnemyCounter =0;
				PlayerPrefSet();	
				StartCoroutine(Menu());
			}	
		}
		
		else if(PlayerPrefs.GetInt("Levelup")==4)
		{
			if(EnemyCounter == 6)
			{
				// 1 wave's 1path Completed;
			}
			else if(EnemyCounter == 12)
			{
				// 1 wave completed;
			}		
			else if(EnemyCounter == 18)
			{
				EnemyCounter =0;
				PlayerPrefSet();
				StartCoroutine(Menu());
				
			}	
			
		}
		
	}
	
	
	void PlayerPrefSet()
	{
		// Advances progress only when the current scene index is exactly one below the saved
		// Level. Example: Level 3 in scene 2 becomes 4; replaying scene 1 leaves it unchanged.
		if(Application.loadedLevel<PlayerPrefs.GetInt("Level")&&((PlayerPrefs.GetInt("Level")-Application.loadedLevel)==1))
		{
			PlayerPrefs.SetInt("Level",(PlayerPrefs.GetInt("Level")+1));
		}
	}
	
	/// <summary>
	/// Waits three scaled seconds, then shows menu 3 and freezes time.
	/// </summary>
	IEnumerator Menu()
	{
		yield return new WaitForSeconds(3f);
		LoadMenu(3);	
		Time.timeScale = 0.0f;
	}
}
