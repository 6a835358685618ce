/*
 * Every frame, sets the sprite on the object named "SelectLevel" to the background for the stored
 * "SelectAnimal" value, mapping animals 1 to 6 onto bgtexture[0] to [5]. Any other value leaves
 * the sprite as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mapbg : MonoBehaviour {
	public GUITexture bg;
	public Sprite[] bgtexture;
	public GameObject hayzapad;
	public static int counter = 0;

	// Use this for initialization
	void Awake () {
		// The static counter is shared by all instances and survives scene loads; an even value is
		// bumped to odd, e.g. 0 becomes 1, and later Awakes leave 1 alone.
		if(counter%2== 0)
			counter++;

	}
	
	// Update is called once per frame
	void Update () {

		// bgtexture needs at least six entries for animal 6 to find its sprite.
		if(PlayerPrefs.GetInt("SelectAnimal") == 1)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[0];

		}
		else if(PlayerPrefs.GetInt("SelectAnimal")== 2)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[1];
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")== 3)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[2];
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")== 4)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[3];
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")== 5)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[4];
		}
		else if(PlayerPrefs.GetInt("SelectAnimal")== 6)
		{
			GameObject.Find("SelectLevel").GetComponent<Image>().sprite = bgtexture[5];
		}
	
	}
}
