using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the animal buttons. Button i is animal i+1, open when "Animal_&lt;i+1&gt;" is 1; animal 1
/// is always open. Choosing one stores "SelectAnimal" and opens the level selection.
/// </summary>
public class AnimalSelection : MonoBehaviour
{
	public AudioSource btnSound;
	public Button[] animalBtn;
	private MenuManager menu;

	void OnEnable()
	{
		menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		PlayerPrefs.SetInt("Animal_1",1);
		for(int i=0;i<=animalBtn.Length-1;i++)
		{
			if(PlayerPrefs.GetInt("Animal_"+(i+1)) == 1)
			{
				animalBtn[i].interactable = true;
			}else{
				animalBtn[i].interactable = false;
			}
		}
	}

	public void SelectAnimal(int animal)
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			btnSound.Play ();
		}
		PlayerPrefs.SetInt ("SelectAnimal", animal);
		menu.UnLoadMenu(1);
		menu.UnLoadMenu(2);
		menu.LoadMenu(3);
		menu.LoadMenu(4);
	}
}
