/*
 * Owns the game's music and sound-effect sources, restores the saved on/off choices in Start and
 * keeps background music repeating. Muting only sets volume to zero, so sources keep playing and
 * other scripts can still stop or play them.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    /// <summary>
    /// Set by each Awake; the most recent SoundManager is the one Instance returns.
    /// </summary>
    private static SoundManager instance;

    #region AUDIOSOURCE
    public GameObject soundOnButton;
    public GameObject musicOnButton;

    public AudioSource musicAudioSource;
    public AudioSource bark;
    public AudioSource herd;
    public AudioSource growl;
    public AudioSource dogRun;
	public AudioSource TireScreech;

    #endregion

    #region PROPERTIES
    public static SoundManager Instance
    {
        get { return instance; }
    }

    #endregion

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        // Status 0 means on, and a missing key reads as 0, so sound and music start enabled on a
        // first run.
        if (PlayerPrefs.GetInt("soundStatus") == 0)
        {
            SoundOn();
        }
        else
        {
            SoundOff();
        }

        if (PlayerPrefs.GetInt("musicStatus") == 0)
        {
            MusicOn();
        }
        else
        {
            MusicOff();
        }
	}

    void Update()
    {
        BGMusic();
    }

    public void BGMusic()
    {
        // Restarted every frame whenever it stops, so music repeats each time its clip ends.
        if (musicAudioSource.isPlaying == false)
        {
            musicAudioSource.Play();
        }
    }

    #region MUSIC METHODS

    public void MusicOn()
    {
        musicAudioSource.volume = 1f;

        PlayerPrefs.SetInt("musicStatus", 0);
        // The music-on button is shown only while music is off, so the player can turn it back on.
        musicOnButton.SetActive(false);
    }

    public void MusicOff()
    {
        musicAudioSource.volume = 0;

        PlayerPrefs.SetInt("musicStatus", 1);
        musicOnButton.SetActive(true);
    }
    #endregion

    #region SOUND EFFECT METHODS

    public void SoundOn()
    {
        // All five effect sources follow this single switch.
        dogRun.volume = 1;
        growl.volume = 1;
        herd.volume = 1;
        bark.volume = 1;
        TireScreech.volume = 1;

        PlayerPrefs.SetInt("soundStatus", 0);
        soundOnButton.SetActive(false);
    }

    public void SoundOff()
    {
        dogRun.volume = 0;
        growl.volume = 0;
        herd.volume = 0;
        bark.volume = 0;
        TireScreech.volume = 0;

        PlayerPrefs.SetInt("soundStatus", 1);
        soundOnButton.SetActive(true);
    }

	public void PlayTireScreech()
	{
		TireScreech.Play ();
	}


    #endregion


}
