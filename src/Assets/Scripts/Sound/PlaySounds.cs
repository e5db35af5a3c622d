/*
 * Plays background music and short effects from clips loaded through Resources by path. The first
 * object to wake becomes the static Instance. Start collects the object's AudioSources, with
 * sounds[0] for music and sounds[1] for results and effects, so at least two are needed. lastSFX
 * limits effects to one per second.
 */
using UnityEngine;

public class PlaySounds : MonoBehaviour {


	public static PlaySounds Instance = null;

    public string[] bg_music_urls;
    public string lose;
    public string win;

    public string[] customers_pay;
    public string[] customers_try;
    public string[] customers_help;
    public string[] customers_try_another;

    public string[] waiter_helloOrWelcome;
    public string[] waiter_canHelp;
    public string[] waiter_thanksOrBye;

    public AudioSource[] sounds;
    public AudioSource audio1;
    public AudioSource audio2;
    /// <summary>
    /// Seconds since the last effect; Start adds 1 so the first effect is not blocked, and Update
    /// adds each frame's time.
    /// </summary>
    public float lastSFX;


    void Awake () {

		if (Instance == null) {
			Instance = this;
		}
	}

    void Start()
    {
        this.sounds = this.GetComponents<AudioSource>();
        this.lastSFX++;
    }

    void Update()
    {
        this.lastSFX += Time.deltaTime;
    }

    
    /// <summary>
    /// Returns before touching either source when music is off; otherwise both are stopped and the
    /// next track plays on sounds[0].
    /// </summary>
    public void PlayMusic()
    {
        if (!GameData.MusicOn)
        {
            return;
        }

        //FIRST STOP
        if (sounds[0].isPlaying)
        {
            sounds[0].Stop();
        }

        if (sounds[1].isPlaying)
        {
            sounds[1].Stop();
        }

        //PLAY
        sounds[0].clip = (AudioClip)Resources.Load(bg_music_urls[GameData.lastAudio], typeof(AudioClip));
        sounds[0].Play();

        //UPDATE LASTAUDIO IN DATA
        GameData.lastAudio++;
        if (GameData.lastAudio >= bg_music_urls.Length)
        {
            GameData.lastAudio = 0;
        }
    }

    public void LevelCompletedMusic(bool goal)
    {
        //FIRST STOP
        if (sounds[0].isPlaying)
        {
            sounds[0].Stop();
        }

        if (sounds[1].isPlaying)
        {
            sounds[1].Stop();
        }


        // Checked after stopping, so with sound off the music is still silenced at level end.
        if (!GameData.SoundOn)
        {
            return;
        }

        //PLAY NEW SOUND
        if (goal)
        {
            sounds[1].clip = (AudioClip)Resources.Load(win, typeof(AudioClip));
        }
        else
        {
            sounds[1].clip = (AudioClip)Resources.Load(lose, typeof(AudioClip));
        }

        sounds[1].Play();
    }

   

    //SOUND FX

    public void PlayCustomerSound(GameData.CustomerSounds sound, int customer)
    {
        // An effect within one second of the previous one is dropped, not queued.
        if (!GameData.SoundOn || this.lastSFX < 1)
        {
            return;
        }
        this.lastSFX = 0;

        // Random volume scale between 0.5 and 0.8, passed to PlayOneShot.
        float perc = Random.Range(0.5f, 0.8f);

        switch (sound)
        {
            case GameData.CustomerSounds.getHelp:
                // An index past the array end falls back to the first clip: with two clips,
                // customer 5 plays clip 0.
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.customers_help[customer < customers_help.Length ? customer : 0], typeof(AudioClip)),perc);
                break;
            case GameData.CustomerSounds.tryDress:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.customers_try[customer < customers_try.Length ? customer : 0], typeof(AudioClip)), perc);
                break;
            case GameData.CustomerSounds.pay:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.customers_pay[customer < customers_pay.Length ? customer : 0], typeof(AudioClip)), perc);
                break;
            case GameData.CustomerSounds.tryAnother:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.customers_try_another[customer < customers_try_another.Length ? customer : 0], typeof(AudioClip)), perc);
                break;


        }
    }


    /// <summary>
    /// Same gating, volume and index fallback as PlayCustomerSound, for the waiter clip arrays.
    /// </summary>
    public void PlayWaiterSound(GameData.WaiterSounds sound, int waiter)
    {
        if (!GameData.SoundOn || this.lastSFX < 1)
        {
            return;
        }
        this.lastSFX = 0;
        float perc = Random.Range(0.5f, 0.8f);

        switch (sound)
        {
            case GameData.WaiterSounds.hello:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.waiter_helloOrWelcome[waiter < waiter_helloOrWelcome.Length ? waiter : 0], typeof(AudioClip)), perc);
                break;
            case GameData.WaiterSounds.help:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.waiter_canHelp[waiter < waiter_canHelp.Length ? waiter : 0], typeof(AudioClip)), perc);
                break;
            case GameData.WaiterSounds.bye:
                sounds[1].PlayOneShot((AudioClip)Resources.Load(this.waiter_thanksOrBye[waiter < waiter_thanksOrBye.Length ? waiter : 0], typeof(AudioClip)), perc);
                break;


        }

    }
}
