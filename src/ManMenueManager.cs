/*
 * Runs the main menu. On start it restores the sound setting, seeds first-run PlayerPrefs, hides
 * the lock overlays of unlocked levels and shows the stored total score. Buttons switch between
 * the main, stage and play panels, and they set the level, menue and btns flags that the Escape
 * handler in Update also reads. A level button stores its number under "level" and opens the truck
 * panel. play_level then shows the loading text, which makes Update fill the loading bar, trigger
 * two ad calls at set fractions and then load the "GamePlay" scene asynchronously. When
 * "nextLevel" holds a value above 1, the menu opens straight on the stage panel, shifted by
 * fromNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Needs an AudioSource on the same GameObject. Start fetches it, and it plays the menu music and
/// every button click.
/// </summary>
public class ManMenueManager : MonoBehaviour
{
    int level_play;
    public GameObject man_panal;
    public GameObject play_panal;
    public GameObject stage_panal;
    public GameObject txt_loading;
    public GameObject btn_back;
    public AudioClip game_sound;
    public AudioClip button_sound;
    AudioSource Sound_Source;
    AudioSource Sound;
    public GameObject btn_musicON;
    public GameObject btn_musicOFF;
    public GameObject btn_soundON;
    public GameObject btn_soundOFF;
    private bool music_on = true;
    /// <summary>
    /// level and menue are set as a pair: play() sets them to true/false, and the Escape handler
    /// flips them. Together with btns, they decide whether Back closes the stage panel, hides the
    /// quit prompt or shows it.
    /// </summary>
    bool level;
    private bool menue = true;
    private bool btns = true;
    public GameObject btn_quit;
    public GameObject panal_menur_btn;
    public Text ScoreText;
    private int stage;


    /// <summary>
    /// Lock overlays for the level buttons; LockOrUnlockCheck hides load_N once "un_lock" reaches
    /// N.
    /// </summary>
    public GameObject load_2, load_3, load_4, load_5, load_6, load_7, load_8, load_9, load_10, load_11;


    public GameObject load_12, load_13, load_14, load_15;

    AsyncOperation ao;
    /// <summary>
    /// Seconds the loading bar takes to go from 0 to 1. At 5 it gains 0.2 per second.
    /// </summary>
    public float loadingTime = 5f;
    public Slider loadingBar;
    public GameObject loading_bar;
    public Text percent;
    float time1;
    /// <summary>
    /// Set when the scene load starts, so the coroutine is not started again on later frames while
    /// the bar is still above 0.7.
    /// </summary>
    bool loaded;

    private bool levelBtn_on;

    /// <summary>
    /// Each flag makes its ad call happen once per loading run. They are set once and not cleared
    /// in this class.
    /// </summary>
    bool ads1, ads2;

    public GameObject bg;
    public GameObject bacck_truck;

    /// <summary>
    /// A copy of "nextLevel" taken in Start before the key is reset. Only fromNext reads it.
    /// </summary>
    private int LEVEL_NEXT;
    public GameObject panalStages;


    void Start()
    {
        // Restores normal time. With timeScale at 0, Time.deltaTime would be 0 and the loading bar
        // in Update would never move.
        Time.timeScale = 1f;

        // A value above 1 opens the menu directly on the stage panel. It is then reset to 0, so a
        // later visit to the menu starts on the main panel again.
        if (PlayerPrefs.GetInt("nextLevel") > 1)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("nextLevel");
            PlayerPrefs.SetInt("nextLevel", 0);
            stage_panal.SetActive(true);
            man_panal.SetActive(false);
            // The same flag pair that play() sets, so Escape from here behaves as it does after
            // pressing Play.
            level = true;
            menue = false;
            fromNext();
        }


        // Fetched before check_sound runs, because game_soundOF plays the click sound through
        // Sound_Source.
        Sound_Source = GetComponent<AudioSource>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        check_sound();
        if (!Sound_Source.isPlaying)
        {
            Sound_Source.PlayOneShot(game_sound);
        }
        // Runs before initlizePlayerPrafrance. On a first run "un_lock" is missing, so GetInt
        // returns 0 and every overlay stays, which is the same result as the seeded value of 1.
        LockOrUnlockCheck();
        initlizePlayerPrafrance();

        // Read after initlizePlayerPrafrance, so a first run shows the seeded 100 rather than 0.
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        //---------ADS
        AdsManager.Instance.HideAllAdsExclBanner();
    }



    /// <summary>
    /// Starts the async load of "GamePlay" and yields one frame at a time until it is done. The new
    /// scene replaces the menu once loading completes.
    /// </summary>
    IEnumerator LoadYourAsyncScene()
    {

        print("salam0000000000000000000");


        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GamePlay");
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
    void Update()
    {
        // Back key: on the menu or stage panel it moves between the stage panel, the main panel and
        // the quit prompt, using the level, menue and btns flags.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Trace from a fresh menu (level false, menue true, btns true): the last branch shows
            // the quit prompt and sets level true, menue false. The next press enters the second
            // block, which sets btns false, and the btns block then hides the prompt again, so
            // Back toggles the prompt. From the stage panel after play(), one press shows the main
            // panel and runs the same reset.
            if (man_panal.activeSelf == true || stage_panal.activeSelf == true)
            {
                if (stage_panal.activeSelf == true)
                {
                    man_panal.SetActive(true);
                    stage_panal.SetActive(false);
                }
                if (level == true && menue == false)
                {
                    man_panal.SetActive(true);
                    play_panal.SetActive(false);
                    menue = true;
                    level = false;
                    btns = false;
                }

                if (btns == false)
                {
                    btn_quit.SetActive(false);
                    panal_menur_btn.SetActive(true);
                    btns = true;
                }
                else if (level == false && menue == true)
                {
                    btn_quit.SetActive(true);
                    panal_menur_btn.SetActive(false);
                    menue = false;
                    level = true;
                }

            }
        }

        // This sequence runs only while txt_loading is active, and play_level is what turns it on.
        // With loadingTime 5 the bar gains 0.2 per second. The native ad call comes after 0.05
        // (about 0.25 s), the interstitial after 0.4 (2 s), and the scene load after 0.7 (3.5 s).
        if (loadingBar.value <= 1 && txt_loading.activeSelf)
        {
            loadingBar.value += (1f / loadingTime) * Time.deltaTime;


            if (loadingBar.value > 0.05f)
            {
                if (!ads1)
                {
                    ads1 = true;
                    Debug.Log("Ad");


                    //---------ADS
                    AdsManager.Instance.ShowAdmobNative();
                }
            }

            if (loadingBar.value > 0.4f)
            {
                if (!ads2)
                {
                    ads2 = true;
                    Debug.Log("Ad");

                    //---------ADS
                    AdsManager.Instance.ShowAdmobInterstitial();
                }
            }

            if (loadingBar.value > 0.7f)
            {

                if (!loaded)
                {
                    loaded = true;

                    print("lllllllllllllllllll");


                    StartCoroutine(LoadYourAsyncScene());
                }

            }
        }
    }

    /// <summary>
    /// Shows the stage panel and sets level true, menue false. The Escape handler reads this pair
    /// as being inside the stage panel.
    /// </summary>
    public void play()
    {
                           
        Sound_Source.PlayOneShot(button_sound);
        stage_panal.SetActive(true);
        man_panal.SetActive(false);
        level = true;
        menue = false;

    }

    /// <summary>
    /// Opens the play panel on top of the stage panel without hiding it; back() closes it again.
    /// </summary>
    public void click_stage_1()
    {
        Sound_Source.PlayOneShot(button_sound);
        play_panal.SetActive(true);

    }

    public void click_stage_2()
    {
        Sound_Source.PlayOneShot(button_sound);
      

    }

    public void click_stage_3()
    {

    }



    /// <summary>
    /// Mutes the whole menu AudioSource, which carries both the music and the click sounds, and
    /// shows the music-off button in place of the music-on one.
    /// </summary>
    public void music_ON()
    {
        Sound_Source.PlayOneShot(button_sound);
        Sound_Source.mute = true;
        btn_musicOFF.SetActive(true);
        btn_musicON.SetActive(false);
    }
    /// <summary>
    /// Unmutes the source, restarts it if nothing is playing and switches the two buttons back.
    /// </summary>
    public void music_Off()
    {
        Sound_Source.PlayOneShot(button_sound);

        if (!Sound_Source.isPlaying)
        {
            Sound_Source.Play();
        }
        Sound_Source.mute = false;
        btn_musicOFF.SetActive(false);
        btn_musicON.SetActive(true);
    }

    /// <summary>
    /// "game_sount" holds 1 for sound on and 2 for off. Any other value, including the 0 returned
    /// for a missing key, leaves the current audio state and buttons unchanged.
    /// </summary>
    public void check_sound()
    {
        if (PlayerPrefs.GetInt("game_sount") == 1)
        {
            game_soundOn();
        }
        if (PlayerPrefs.GetInt("game_sount") == 2)
        {
            game_soundOF();
        }
    }
    /// <summary>
    /// Plays the click before pausing. AudioListener.pause silences every AudioSource in the scene,
    /// not only the menu source.
    /// </summary>
    public void game_soundOF()
    {
        Sound_Source.PlayOneShot(button_sound);
        PlayerPrefs.SetInt("game_sount", 2);
        AudioListener.pause = true;


        btn_soundON.SetActive(false);
        btn_soundOFF.SetActive(true);

    }

    /// <summary>
    /// Stores 1 and unpauses the global listener. No click is played here, so check_sound at
    /// startup stays silent in this case.
    /// </summary>
    public void game_soundOn()
    {
        PlayerPrefs.SetInt("game_sount", 1);
        AudioListener.pause = false;

        btn_soundON.SetActive(true);
        btn_soundOFF.SetActive(false);

        PlayerPrefs.SetInt("game_sount", 1);

    }





    /// <summary>
    /// Closes the stage panel without changing the level and menue flags.
    /// </summary>
    public void back_stage()
    {
        Sound_Source.PlayOneShot(button_sound);
        man_panal.SetActive(true);
        stage_panal.SetActive(false);

    }

    public void back()
    {
        Sound_Source.PlayOneShot(button_sound);
        play_panal.SetActive(false);
        stage_panal.SetActive(true);
    }

    public void quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.Quit();
    }

    public void no_quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        btn_quit.SetActive(false);
        panal_menur_btn.SetActive(true);
    }

    public void more()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void rateUS()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }


    public void newTRuck()
    {
        bacck_truck.SetActive(true);
    }
    /// <summary>
    /// Leaves the truck panel and returns to the stage panel, showing bg again.
    /// </summary>
    public void newTRuck_back()
    {
        stage_panal.SetActive(true);
        bg.SetActive(true);
        bacck_truck.SetActive(false);
    }

    /// <summary>
    /// Turning on txt_loading here is what starts the loading sequence in Update.
    /// </summary>
    public void play_level()
    {
        txt_loading.SetActive(true);
        bacck_truck.SetActive(false);
    }


    /// <summary>
    /// The panel changes all happen as soon as the coroutine starts; after that it only waits one
    /// second and ends.
    /// </summary>
    IEnumerator play_game()
    {
        Time.timeScale = 1f;
        stage_panal.SetActive(false);
        play_panal.SetActive(true);
        newTRuck();
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Each level_N button works the same way: it stores N under "level" and opens the truck panel
    /// through play_game. All fifteen set stage to 2.
    /// </summary>
    public void level_1()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 1);
          StartCoroutine(play_game());


    }
    public void level_2()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 2);

        StartCoroutine(play_game());

    }
    public void level_3()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 3);

        StartCoroutine(play_game());
    }
    public void level_4()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 4);

        StartCoroutine(play_game());
    }
    public void level_5()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 5);

        StartCoroutine(play_game());
    }
    public void level_6()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 6);
        StartCoroutine(play_game());
    }
    public void level_7()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 7);
        StartCoroutine(play_game());
    }
    public void level_8()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 8);
        StartCoroutine(play_game());
    }
    public void level_9()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 9);
        StartCoroutine(play_game());
    }
    public void level_10()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 10);
        StartCoroutine(play_game());
    }
    public void level_11()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 11);
        StartCoroutine(play_game());
    }
    public void level_12()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 12);
        StartCoroutine(play_game());
    }
    public void level_13()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 13);
        StartCoroutine(play_game());
    }
    public void level_14()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 14);
        StartCoroutine(play_game());
    }
    public void level_15()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 15);
        StartCoroutine(play_game());
    }


    private void initlizePlayerPrafrance()
    {
        // Seeds the first-run defaults: level 1 unlocked, a starting score of 100 and the first
        // truck.
        if (!PlayerPrefs.HasKey("un_lock"))
        {
            PlayerPrefs.SetInt("un_lock", 1);
        }
        // Each key is checked on its own, so a save that lacks only one key gets only that
        // default.
        if (!PlayerPrefs.HasKey("totalScore"))
        {
            PlayerPrefs.SetInt("totalScore", 100);
        }
        if (!PlayerPrefs.HasKey("truckSelected"))
        {
            PlayerPrefs.SetInt("truckSelected", 1);
        }
    }
    /// <summary>
    /// Each overlay load_N is hidden when "un_lock" is at least N. For example, a value of 5 hides
    /// load_2 to load_5 and leaves load_6 to load_15 in place; level 1 has no overlay. This method
    /// only hides overlays.
    /// </summary>
    private void LockOrUnlockCheck()
    {
        if (PlayerPrefs.GetInt("un_lock") >= 2)
        {
            load_2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 3)
        {
            load_3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 4)
        {
            load_4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 5)
        {
            load_5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 6)
        {
            load_6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 7)
        {
            load_7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 8)
        {
            load_8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 9)
        {
            load_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 10)
        {
            load_10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 11)
        {
            load_11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 12)
        {
            load_12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 13)
        {
            load_13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 14)
        {
            load_14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 15)
        {
            load_15.SetActive(false);
        }
        


    }

    /// <summary>
    /// Moves the stage list sideways so the panel opens near the level in LEVEL_NEXT. For 4 it
    /// subtracts 990 from the current x and keeps y. Cases 9 and 10 use the same 2390 shift, while
    /// 2 and any unlisted value leave the position as it is.
    /// </summary>
    private void fromNext()
    {
        switch (LEVEL_NEXT)
        {
            case 1:
                panalStages.transform.position = new Vector2(panalStages.transform.position.y, panalStages.transform.position.y);
                print("next wala chala ha");

                break;

            case 2:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x, panalStages.transform.position.y);
                break;
            case 3:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  754, panalStages.transform.position.y);
                break;

            case 4:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  990, panalStages.transform.position.y);
                break;
            case 5:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  1277, panalStages.transform.position.y);
                break;
            case 6:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  1477, panalStages.transform.position.y);
                break;
            case 7:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  1874, panalStages.transform.position.y);
                break;
            case 8:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  2174, panalStages.transform.position.y);
                break;
            case 9:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x -  2390, panalStages.transform.position.y);
                break;
            case 10:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 2390, panalStages.transform.position.y);
                break;

            default:
                panalStages.transform.position = new Vector2(panalStages.transform.position.x, panalStages.transform.position.y);
                break;
        }
    }

}
