/*
 * Runs one play session: on start it reads the saved level and truck choice from PlayerPrefs,
 * shows the matching truck body, steering wheel and level object, and sets how many enemies must
 * be destroyed. Each frame it toggles pause on Escape, raises the engine pitch while the player
 * controller reports the accelerator held, and shows the speed. Other scripts end the round
 * through enemyDestroied, traficDestroied, gameover and levelCompleat, whose result panels appear
 * after a short coroutine delay. The Next and Restart buttons set flags and show a loading image;
 * Update then fills a loading bar, shows ads at set fractions and loads a scene once the bar is
 * full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamemanager : MonoBehaviour {
	bool music= true;
	public GameObject gamPlay_panal;
	public GameObject Panal_levelfaild;
	public GameObject tomanycivilindestory;
	public GameObject panal_compleate;
	public GameObject panal_pause;
	public GameObject loading_img;
	private GameObject player;
	public Text ScoreText;
	public Text speedText;
	public Text enemyText;
	public  AudioClip BG_music;
	public AudioClip button_sound;
	public AudioClip crashSound;
	public AudioClip breaksound;
	private AudioSource hit_sound;
	private playerControler playerSControl;
	private AsyncOperation ao ;
	public GameObject broken_glass;
	public Slider progbar;
	private bool game_compleat;
	public int level_loaded;
	public GameObject level_1;
	public GameObject level_2;
	public GameObject level_3;
	public GameObject level_4;
	public GameObject level_5;
	public GameObject level_6;
	public GameObject level_7;
	public GameObject level_8;
	public GameObject level_9;
	public GameObject level_10;
	public GameObject[] truckBody;
	public float loadingTime;
	public Slider loadingBar;
	public GameObject loading_bar;
	public Text percent;
	float time1=0;
	/// <summary>
	/// Tracks whether the pause panel is open so that Escape alternates between pause and Resume;
	/// both methods also set it, so on-screen buttons keep it in step.
	/// </summary>
	bool escape = false;
	bool game_over =false;
	int level_count;
	/// <summary>
	/// One-shot flags: each ad in the loading sequence fires only once, and the flags are never
	/// reset in this class.
	/// </summary>
	bool adnative;
	bool adrand;
	/// <summary>
	/// Record which button started the loading run, so Update picks the matching ad at 40 percent.
	/// </summary>
	bool nextadd;
	bool restartadd;
	/// <summary>
	/// Choose what Update loads once the loading bar is full.
	/// </summary>
	bool next_level;
	bool restart_levelboo;
	public GameObject manCamere;
	bool soundCrash;
	/// <summary>
	/// Speed saved by pause and written back by Resume.
	/// </summary>
	float pausedSpeed;
	[HideInInspector]
	public int steringActive=0;
	public GameObject[] Steering;
	/// <summary>
	/// Enemies still to destroy, shown in enemyText; open_level sets it and enemyDestroied counts
	/// it down.
	/// </summary>
	private int enrmyleft;
	private bool acclerator_dwn_press;
	private bool volumeRunning;
	private int scorepoint=0;
	public AudioClip ringSound;
	public GameObject soundon;
	public GameObject soundOFF;
	private int enemyDestroiedCount =0	;
	/// <summary>
	/// Civilian vehicles destroyed; the tenth one ends the round in traficDestroied.
	/// </summary>
	private int traficDestroiedCount=0;
	void Start ()
	{
		// Needs a scene object named "player" that carries playerControler; if there is none, Find
		// returns null and the GetComponent call throws.
		playerSControl= GameObject.Find("player").GetComponent<playerControler>();
	
		// GetInt returns 0 when the key is missing, and open_level then activates no level object.
		level_loaded = PlayerPrefs.GetInt("level");
		// Must run after playerSControl is set, because truckActive writes its truckIndex.
		truckActive();
		open_level();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		loading_img.SetActive(false);
		hit_sound=GetComponent<AudioSource>();
		// Time.timeScale is global and survives scene loads, so a reload that follows a pause
		// would otherwise start frozen.
		Time.timeScale =1;
		AdsManager.Instance.HideAllAdsExclBanner();
	}

	void Update ()
	
	{
		// Escape is ignored while the loading bar is active or the completion or failure panel is
		// shown.
		if (Input.GetKeyDown(KeyCode.Escape )  &&!loadingBar.isActiveAndEnabled && panal_compleate.activeSelf !=true && Panal_levelfaild.activeSelf !=true)
		{
			if(escape==false)

			{
				pause();
				escape =true;
			}
			else
			{
				Resume();
				escape=false;
			}
			
		}
		// Pitch rises 0.005 per frame; at 60 fps it climbs from 1 to about 1.9 before the
		// three-second volume coroutine puts it back to 1.
		if( playerSControl.accaratorDn==true && game_over == false && game_compleat== false )
		{

			hit_sound.pitch= hit_sound.pitch +0.005f;
			hit_sound.volume =1;
			if(volumeRunning ==false)
			{
				StartCoroutine(volume());
				volumeRunning= true;
			}

		}
		// Runs every frame while the accelerator is up, holding the engine at its idle pitch and
		// volume.
		if( playerSControl.accaratorDn==false && game_over == false && game_compleat== false )
		{
			acclerator_up ();
		}
		
		// The bar gains 1/loadingTime per second, so a loadingTime of 4 fills it in about 4
		// seconds; Slider clamps value to its maximum, which lets the equality check below come
		// true.
		if(loadingBar.value <=1 && loading_img.activeSelf==true)
			
		{
			
			loadingBar.value+=1/loadingTime*Time.deltaTime;
			
			if(loadingBar.value >0.05f && adnative==false)
				
			{
				adnative=true;
				print("Ad");
				AdsManager.Instance.ShowAdmobNative();
			}
			
			// A run started by Next draws 0, 1 or 2, so the first ad shows one time in three and
			// the other two times in three; a run started by Restart always shows the third kind.
			if(loadingBar.value >0.4f && adrand==false)
			{
				adrand=true;
				if(nextadd==true)
				{
					nextadd=false;
					int val=Random.Range(0,3);
					if(val==0)
					{
						print("Ad restart 1111 ");
						AdsManager.Instance.ShowAppLovinInterstitial();
					}
					else
					{
						print("Ad restart 22222 ");
						AdsManager.Instance.ShowUnityAds();
					}
				}
				if(restartadd==true)
				{
					restartadd=false;
					print("restart");
					AdsManager.Instance.ShowHeyzapInterstitial();
				}
				
			}
			// Restart reloads the current scene; Next stores level_loaded+1 under "nextLevel" and
			// loads the "menue" scene.
			if(loadingBar.value==1)
			{
				if(restart_levelboo)
				{
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(next_level)
				{
					PlayerPrefs.SetInt("nextLevel",level_loaded+1);
					Application.LoadLevel("menue");
				}
				
			}
			
		}
		speedText.text=Mathf.RoundToInt(playerSControl.speed).ToString();
	}
	/// <summary>
	/// truckSelected 1 to 6 maps to truckBody index 0 to 5. Once the level is complete the crash is
	/// ignored; otherwise the crash sound plays at most once per session.
	/// </summary>
	public void gameover()
	{
		GameObject.Find("player").GetComponent<blutfire>().fireOf();
		truckBody[PlayerPrefs.GetInt("truckSelected")-1].SetActive(false);

		if(!game_compleat)
		{
			if(!soundCrash)
			{
				soundCrash=true;
				hit_sound.PlayOneShot(crashSound);
			}
			broken_glass.SetActive(true);
			game_over=true;
			print("game over");

			gamPlay_panal.SetActive(false);
			StartCoroutine(gameover1());
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so the failure panel appears two game seconds after the
	/// crash and then the engine is muted and player input is disabled.
	/// </summary>
	IEnumerator gameover1 ()
		
	{
		yield return new WaitForSeconds(2f);
		Panal_levelfaild.SetActive(true);
		hit_sound.volume=0;
		acclerator_dwn_press=false;
		playerSControl.enabled=false;
	}

	/// <summary>
	/// Raises "un_lock" by one only when the level just won is the highest unlocked or beyond. For
	/// example, with un_lock 3, winning level 3 sets 4, while replaying level 2 leaves 3.
	/// </summary>
	public void levelCompleat()
	{
		gamPlay_panal.SetActive(false);
		game_compleat=true;
		int levelnumber=PlayerPrefs.GetInt("un_lock");
		if(level_loaded>=levelnumber)
		{
			PlayerPrefs.SetInt("un_lock",levelnumber+1);
		}
		gamPlay_panal.SetActive(false);
		StartCoroutine(gamfinish());
	}
	IEnumerator gamfinish ()
		
	{
		yield return new WaitForSeconds(3f);
		playerSControl.enabled=false;
		panal_compleate.SetActive(true);
		hit_sound.volume=0;
		playerSControl.offSound();
	}

	/// <summary>
	/// timeScale is set to 1 first because WaitForSeconds never finishes while time is frozen.
	/// </summary>
	IEnumerator play_next ()
		
	{
		Time.timeScale =1;

		loading_img.SetActive(true);
		yield return new WaitForSeconds(1f);
		next_play();
	}
	/// <summary>
	/// Advances the saved "level" counter and sets next_level, so Update finishes the switch when
	/// the bar fills.
	/// </summary>
	void next_play ()
	{

		level_count =PlayerPrefs.GetInt("level");
		PlayerPrefs.SetInt("level",level_count+1);
		Time.timeScale =1;
		loading_img.SetActive(true);
		next_level=true;
		
	}
	public void next_btn()
	{
		nextadd=true;
		hit_sound.PlayOneShot(button_sound);

		StartCoroutine(play_next());

	}


	/// <summary>
	/// Loads scene index 1 at once, without the loading bar or any ad.
	/// </summary>
	public void menue()
	{
		Time.timeScale =1;
		hit_sound.PlayOneShot(button_sound);
		Application.LoadLevel(1);

	}


	IEnumerator play_Restart ()

	{
		Time.timeScale =1;
		loading_img.SetActive(true);
		yield return new WaitForSeconds(1f);
		restart_level();
	}
	/// <summary>
	/// Sets restart_levelboo so that Update reloads the scene when the loading bar is full.
	/// </summary>
	void restart_level ()
	{
		gamPlay_panal.SetActive(true);
		Time.timeScale =1;
		loading_img.SetActive(true);
		restart_levelboo=true;

	}
	public void Restart()
	{
		Time.timeScale =1;

		hit_sound.PlayOneShot(button_sound);
		StartCoroutine(play_Restart());
		restartadd=true;
	}
	/// <summary>
	/// Time.timeScale 0 stops physics and scaled-time coroutines until Resume sets it back to 1.
	/// </summary>
	public void pause()
	{
		pausedSpeed=playerSControl.speed;
		playerSControl.speed=0;
		hit_sound.PlayOneShot(button_sound);
		gamPlay_panal.SetActive(false);
		panal_pause.SetActive(true);
		Time.timeScale =0;
		escape =true;
	}
	public void Resume()
	{
		hit_sound.PlayOneShot(button_sound);
		gamPlay_panal.SetActive(true);
		panal_pause.SetActive(false);
		Time.timeScale= 1;
		playerSControl.speed=pausedSpeed;
		escape=false;
	}
	/// <summary>
	/// truckSelected values outside 1 to 6 activate no body or steering wheel and leave truckIndex
	/// unchanged.
	/// </summary>
	void truckActive()
	{
		int randomIndex = Random.Range(0,truckBody.Length);
		if(PlayerPrefs.GetInt("truckSelected")==1)
			
		{
			truckBody[0].SetActive(true);
			// truckIndex counts from 0, one less than truckSelected.
			playerSControl.truckIndex=0;
			Steering[0].SetActive(true);
		}
		if(PlayerPrefs.GetInt("truckSelected")==2)
			
		{
			truckBody[1].SetActive(true);
			Steering[1].SetActive(true);
			playerSControl.truckIndex=1;
		}
		if(PlayerPrefs.GetInt("truckSelected")==3)
			
		{
			truckBody[2].SetActive(true);
			Steering[2].SetActive(true);
			playerSControl.truckIndex=2;
		}
		if(PlayerPrefs.GetInt("truckSelected")==4)
		{
			truckBody[3].SetActive(true);
			Steering[3].SetActive(true);
			playerSControl.truckIndex=3;
		}
		if(PlayerPrefs.GetInt("truckSelected")==5)
		{
			truckBody[4].SetActive(true);
			Steering[4].SetActive(true);
			playerSControl.truckIndex=4;
		}
		
		if(PlayerPrefs.GetInt("truckSelected")==6)
		{
			truckBody[5].SetActive(true);
			
			Steering[5].SetActive(true);
			playerSControl.truckIndex=5;
		}
	}
	/// <summary>
	/// Level N gets a target of 2N enemies, so level 7 needs 14. Levels 10 to 14 reuse the level_1
	/// to level_5 objects, and level 15 uses level_10.
	/// </summary>
	public void open_level ()
	{

		if( level_loaded == 1) 
		{
			enemyText.text= "2";
			enrmyleft=2;
			level_1.SetActive(true);
		}
		if(level_loaded == 2) 
		{
			
			level_2.SetActive(true);
			enemyText.text= "4";
			enrmyleft=4;
		}
		if(level_loaded == 3) 
		{
			
			level_3.SetActive(true);
			enemyText.text= "6";
			enrmyleft=6;
		}
		if(level_loaded == 4)
		{
			
			level_4.SetActive(true);
			enemyText.text= "8";
			enrmyleft=8;
		}
		if(level_loaded == 5) 
		{
			
			level_5.SetActive(true);
			enemyText.text= "10";
			enrmyleft=10;
		}
		if(level_loaded == 6) 
		{
			
			level_6.SetActive(true);
			enemyText.text= "12";
			enrmyleft=12;
		}
		if(level_loaded == 7) 
		{
			
			level_7.SetActive(true);
			enemyText.text= "14";
			enrmyleft=14;
			
		}
		
		
		if(level_loaded == 8) 
		{
			
			level_8.SetActive(true);
			enemyText.text= "16";
			enrmyleft=16;
		}
		if(level_loaded == 9) 
		{
			
			level_9.SetActive(true);
			enemyText.text= "18";
			enrmyleft=18;
		}
		if(level_loaded == 10)
		{
			
			level_1.SetActive(true);
			enemyText.text= "20";
			enrmyleft=20;
		}
		if(level_loaded == 11) 
		{
			
			level_2.SetActive(true);
			enemyText.text= "22";
			enrmyleft=22;
		}
		if(level_loaded == 12) 
		{
			
			level_3.SetActive(true);
			enemyText.text= "24";
			enrmyleft=24;
		}
		if(level_loaded == 13) 
		{
			
			level_4.SetActive(true);
			enemyText.text= "26";
			enrmyleft=26;
		}
		if(level_loaded == 14) 
		{
			
			level_5.SetActive(true);
			enemyText.text= "28";
			enrmyleft=28;
		}
		if(level_loaded == 15)
		{
			
			level_10.SetActive(true);
			enemyText.text= "30";
			enrmyleft=30;
		}
	}
	 public void acclerator_dwn()
	{
		print("downnnn");
		acclerator_dwn_press=true;
	}
	/// <summary>
	/// Update also calls this every frame while the accelerator is released, resetting pitch to 1
	/// and volume to 0.5.
	/// </summary>
	public void acclerator_up()
	{
		acclerator_dwn_press=false;
		hit_sound.pitch=1;
		hit_sound.volume =0.5f;
	}  
	public void Break_dwn()
	{

	}
	public void Break_up()
	{

	}
	/// <summary>
	/// Started at most once at a time through volumeRunning, so holding the accelerator resets the
	/// pitch every three seconds.
	/// </summary>
	IEnumerator volume ()
		
	{
		yield return new WaitForSeconds(3f);
		hit_sound.pitch=1;
		hit_sound.volume =0.5f;
		volumeRunning=false;
	}
	/// <summary>
	/// Updates both the session score on screen and a running total kept in PlayerPrefs across
	/// sessions.
	/// </summary>
	public void scorAdd()
	{
		scorepoint=scorepoint+1;
		ScoreText.text= scorepoint.ToString();	
		PlayerPrefs.SetInt("totalScore",PlayerPrefs.GetInt("totalScore")+1);

	}
	/// <summary>
	/// Only swaps which sound icon is visible; no audio setting is changed here.
	/// </summary>
	public void btnRing()
	{
		soundon.SetActive(false);
		soundOFF.SetActive(true);
	}
	public void btnRingOFF()
	{
		soundon.SetActive(true);
		soundOFF.SetActive(false);
	}
	/// <summary>
	/// Each level completes when the count exceeds 2N-1, that is on the 2Nth kill, matching the
	/// target set by open_level; level 3 completes on the sixth enemy.
	/// </summary>
	public void enemyDestroied()
	{
		enemyDestroiedCount++;
		enrmyleft= enrmyleft-1;
		enemyText.text= enrmyleft.ToString();


		if(level_loaded == 1 && enemyDestroiedCount>1)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 2 && enemyDestroiedCount>3)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 3 && enemyDestroiedCount>5)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 4 && enemyDestroiedCount>7)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 5 && enemyDestroiedCount>9)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 6 && enemyDestroiedCount>11)
		{
			playerSControl.gameCompleat();
		}
		
		
		if(level_loaded == 7 && enemyDestroiedCount>13)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 8 && enemyDestroiedCount>15)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 9 && enemyDestroiedCount>17)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 10 && enemyDestroiedCount>19)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 11 && enemyDestroiedCount>21)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 12 && enemyDestroiedCount>23)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 13 && enemyDestroiedCount>25)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 14 && enemyDestroiedCount>27)
		{
			playerSControl.gameCompleat();
		}
		
		if(level_loaded == 15 && enemyDestroiedCount>29)
		{
			playerSControl.gameCompleat();
		}
	}
	public void traficDestroied()
	{
		print("trafic ko damaka huwa ha");
		traficDestroiedCount++;
		if(traficDestroiedCount>9)
		{
			playerSControl.gameover=true;
			gameoverCivilin();
		}
	}
	/// <summary>
	/// Works like gameover but shows the civilian panel, with no crash sound and no broken glass.
	/// </summary>
	public void gameoverCivilin()
	{
	
		truckBody[PlayerPrefs.GetInt("truckSelected")-1].SetActive(false);
		
		if(!game_compleat)
		{
			if(!soundCrash)
			{
				soundCrash=true;
			}
			tomanycivilindestory.SetActive(true);
			
			game_over=true;
			print("game over");
			
			gamPlay_panal.SetActive(false);
			StartCoroutine(gameover1());
		}
	}
	
}
