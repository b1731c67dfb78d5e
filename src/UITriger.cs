/*
 * Runs the in-level menus: pause, sound toggling, the paid boost, game over and scene changes.
 * Awake and Start reset per-run PlayerPrefs values, turn on the chosen car and copy the saved
 * total earnings into a per-run "GameEarning" balance. The boost spends from that balance and GO
 * writes it back. The class relies on a ShootingZombies component on the same GameObject to clear
 * zombies on boost and to supply the distance text at game over. Every scene change restores
 * Time.timeScale, shows the loading object, then loads through a delayed coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UITriger : MonoBehaviour {

    public Transform pauseDailog, gameOverDailog,boostDailog,boostWave, loading,soundOn;
    private Transform player;

    public Transform carHolder;

    public Button boostYes;


    public AudioClip boostloop;

    bool GameOverOnce = true,OnSound=true;

	void Awake()
    {
        admob.Admob.Instance().loadInterstitial();
        // The "selectedcar" value is used directly as a child index of carHolder, so it must be
        // less than carHolder's child count.
        carHolder.GetChild(PlayerPrefs.GetInt("selectedcar")).gameObject.SetActive(true);
        PlayerPrefs.SetInt("boost", 0);
    }

	// Use this for initialization
	public void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // An "audio" value of 1 means muted: the listener is paused and silenced, and the soundOn
        // object is hidden.
        if (PlayerPrefs.GetInt("audio") == 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
            soundOn.gameObject.SetActive(false);
        }

        PlayerPrefs.SetString("gameOver", "reset");

        // Each run spends from the saved total, and the boost price restarts at 200.
        PlayerPrefs.SetInt("GameEarning", PlayerPrefs.GetInt("TotalEarning"));
        PlayerPrefs.SetInt("boostValue", 200);
	}

    public void HelpOk(Transform helpDailog)
    {
        helpDailog.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

	//puase----
    public void Pause()
    {
        Time.timeScale = 0;
		pauseDailog.gameObject.SetActive(true);
        AudioListener.pause = true;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
        }
    }

    public void boostCar()
    {
        // boostCarYes does not check the balance again, so the Yes button's interactable state
        // decides whether a boost can be bought.
        if (PlayerPrefs.GetInt("GameEarning") >= PlayerPrefs.GetInt("boostValue"))
        {
            boostYes.interactable = true;
        }
        else
        {
            boostYes.interactable = false;
        }

        boostDailog.GetChild(0).GetComponent<Text>().text = "Your Curent In Game Earning is: " + PlayerPrefs.GetInt("GameEarning").ToString();

        boostDailog.GetChild(1).GetComponent<Text>().text = "Boost for: " + PlayerPrefs.GetInt("boostValue").ToString();

        boostDailog.gameObject.SetActive(true);

    }

    public void boostCarYes()
    {
        PlayerPrefs.SetInt("GameEarning", PlayerPrefs.GetInt("GameEarning") - PlayerPrefs.GetInt("boostValue"));

        // The price doubles with each purchase: with 500 earned, the first boost costs 200 and
        // leaves 300, the next costs 400, so boostCar then disables Yes.
        PlayerPrefs.SetInt("boostValue", PlayerPrefs.GetInt("boostValue")*2);

        boostDailog.gameObject.SetActive(false);
        PlayerPrefs.SetInt("boost", 1);

        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(boostloop);

        // The "boost" flag stays at 1 for six seconds, until ResetBoost clears it and hides the
        // wave.
        Invoke("ResetBoost", 6.0f);
        boostWave.gameObject.SetActive(true);

        GetComponent<ShootingZombies>().KillAllZombies();
        
    }

    public void boostCarNo()
    {
        boostDailog.gameObject.SetActive(false);
    }

    public void ResetBoost()
    {
        PlayerPrefs.SetInt("boost", 0);
        boostWave.gameObject.SetActive(false);
    }

    //soundOn---
    public void SoundOn()
    {
        // Despite its name, this mutes: it runs only when "audio" is 0, stores 1 and silences the
        // listener at once.
        if (PlayerPrefs.GetInt("audio")==0)
        {
            PlayerPrefs.SetInt("audio", 1);
            AudioListener.pause = true;
            AudioListener.volume = 0;
            soundOn.gameObject.SetActive(false);
            OnSound = true;
        } 
        
    }

	//resume
    public void Resume()
    {
        Time.timeScale = 1;
		pauseDailog.gameObject.SetActive(false);
        if (OnSound==false)
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }

        if (PlayerPrefs.GetInt("audio")!=1)
        {
            AudioListener.pause = false;
        }

    }
    /// <summary>
    /// Unmuting only changes the stored flag and OnSound; the listener stays paused and silent
    /// until Resume sees OnSound false and restores pause and volume.
    /// </summary>
    public void SoundOff()
    {
        if (PlayerPrefs.GetInt("audio") == 1)
        {
            PlayerPrefs.SetInt("audio", 0);
            soundOn.gameObject.SetActive(true);
            OnSound = false;
        }
   
    }

    //game Over----
    public void GameOver()
    {
        // GameOverOnce lets only the first call in a scene schedule GO, two seconds later.
        if (GameOverOnce)
        {
            GameOverOnce = false;
            Invoke("GO", 2.0f);
        }
    }

    public void GO()
    {
        GetComponent<AudioSource>().Stop();


        player.gameObject.SetActive(false);


        gameOverDailog.GetChild(2).GetComponent<Text>().text = GetComponent<ShootingZombies>().distanceText.text;
        gameOverDailog.GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetInt("GameEarning").ToString();

        // Saves the run balance, including any boost spending, as the new total.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("GameEarning"));

        gameOverDailog.gameObject.SetActive(true);
        
    }
    //replayPause---
     public void ReplayPause()
    {
        // WaitForSeconds runs on scaled time, so with timeScale left at 0 after Pause the load
        // coroutine would never resume.
        Time.timeScale = 1;//it is important
        loading.gameObject.SetActive(true);//activate Loading
		StartCoroutine(RestartCoRoutinePause());
    }


    //replay----
    public void Replay()
    {
        Time.timeScale = 1;//it is important
        loading.gameObject.SetActive(true);//activate Loading
        StartCoroutine(RestartCoRoutine());
    }

    //redirect to main menu
    public void Menu()
    {
        Time.timeScale = 1;//it is important
        loading.gameObject.SetActive(true);//activate Loading
        StartCoroutine(waitMain());

    }

    //next
    public void Next()
    {
        Time.timeScale = 1;//it is important
        loading.gameObject.SetActive(true);//activate Loading
        StartCoroutine(waitNext());
    }
    //levelSelection
    public void LvlSel()
    {
        Time.timeScale = 1;//it is important
        loading.gameObject.SetActive(true);//activate Loading
        StartCoroutine(waitLvlSel());
    }

	//ads--- 
	public void ShowAd()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
			
			PlayerPrefs.SetInt("LevelAdds", PlayerPrefs.GetInt("LevelAdds")+1);//increasing levelCount

			// Every third counted call shows a Unity Ads video if one is ready; the other calls
			// show the AdMob interstitial if it is ready. A third call with no video ready shows
			// nothing.
			if (PlayerPrefs.GetInt("LevelAdds")==3)
			{
				PlayerPrefs.SetInt("LevelAdds",0);//restting

				if (UnityEngine.Advertisements.Advertisement.IsReady())
		        {
		           UnityEngine.Advertisements.Advertisement.Show();
		        }

			}else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
        }
    }

    IEnumerator waitMain()
    {
        
        yield return new WaitForSeconds(2.0f);
        // AudioListener.pause is a static setting that outlives the scene, so it is cleared before
        // loading.
        AudioListener.pause = false;
        Application.LoadLevel("Main");
    }

  

    IEnumerator waitNext()
    {
        
        yield return new WaitForSeconds(3.0f);
		ShowAd();
        AudioListener.pause = false;
        // The level number advances before loading: with "CurentLevels" at 4, the scene "Level5"
        // is loaded.
        PlayerPrefs.SetInt("CurentLevels", PlayerPrefs.GetInt("CurentLevels") + 1);
         Application.LoadLevel("Level" + PlayerPrefs.GetInt("CurentLevels").ToString());
    }


    IEnumerator waitLvlSel()
    {
        yield return new WaitForSeconds(3.0f);
        AudioListener.pause = false;
        Application.LoadLevel("LevelSelection");
    }


    IEnumerator RestartCoRoutine()
    {
        yield return new WaitForSeconds(2.0f);
		// Only Replay and Next reach ShowAd; the paused restart, the menu and the level-selection
		// routes load without an ad.
		ShowAd();
        AudioListener.pause = false;
        Application.LoadLevel(Application.loadedLevel);
    }

IEnumerator RestartCoRoutinePause()
    {
        yield return new WaitForSeconds(2.0f);
        AudioListener.pause = false;
        Application.LoadLevel(Application.loadedLevel);
    }


}
