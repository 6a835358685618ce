using UnityEngine;

public class BulletFlySound : MonoBehaviour {

    

	// Use this for initialization
	void Start ()
    {

        // Plays the attached AudioSource once at spawn, and only when the sound setting is 1.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            this.gameObject.GetComponent<AudioSource>().Play();
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
