/*
 * Keeps the music and sound-effect settings in PlayerPrefs and mirrors them in UI toggles and the
 * background music source. Awake turns both settings on the first time they are seen. It pushes
 * the stored values into the toggles only in scene 0, then plays or stops the music. The toggle
 * callbacks write the new state back, and other scripts read the "sound" key before playing their
 * clips.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour
{
    public Toggle music;
    public AudioSource Musix;

    public Toggle sound;
    public AudioSource btnSound;

    void Awake()
    {
        // An unset key reads 0, so this default-on branch runs once per install; after that the
        // stored choice wins.
        if (PlayerPrefs.GetInt("music_first") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("music_first", 1);
        }

        if (PlayerPrefs.GetInt("sound_first") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("sound_first", 1);
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // The toggles are touched only in scene 0, so other scenes can use this component
            // without them.
            if (Application.loadedLevel == 0 )
            {
                sound.isOn = true;
            }
        }
        else
        {
            if (Application.loadedLevel == 0 )
            {
                sound.isOn = false;
            }
        }

        if (PlayerPrefs.GetInt("music") == 1)
        {
            if (Application.loadedLevel == 0 )
            {
                music.isOn = true;
            }
            Musix.Play();
        }
        else
        {
            if (Application.loadedLevel == 0 )
            {
                music.isOn = false;
            }
            Musix.Stop();
        }
    }

    /// <summary>
    /// Re-syncs the sound toggle from the stored value under the same scene-0 rule as Awake.
    /// </summary>
    void CheckSoundToggle()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (Application.loadedLevel == 0 )
            {
                sound.isOn = true;
            }
        }
        else
        {
            if (Application.loadedLevel == 0 )
            {
                sound.isOn = false;
            }
        }

    }

    public void ToggleMusic()
    {
        if (music.isOn == true)
        {
            PlayerPrefs.SetInt("music", 1);
            Musix.Play();
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            // Turning music off pauses it, so turning it back on resumes from the same point;
            // Awake stops it instead.
            Musix.Pause();
        }
    }

    /// <summary>
    /// Only the flag is stored; each effect checks "sound" at the moment it plays.
    /// </summary>
    public void ToggleSound()
    {
        if (sound.isOn == true )
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }

    }
}
