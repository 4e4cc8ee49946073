/*
 * Runs one timed round. Awake loads the level from PlayerPrefs and registers itself with the
 * spawner and power-up classes; Start sets the round time, target score, target combos and belt
 * Speed from that level. Each frame Update refreshes the labels, counts GameOverTimer down once
 * per second and starts power-up coroutines when their static flags are set. When the timer hits
 * 0, HandleTimeUp compares CandyEach.Score, and Combos on type-2 levels, with the targets. It then
 * runs a completion coroutine that advances the level, or a failure path that first offers the
 * time freeze. Level, level type and round length are stored in PlayerPrefs, so they persist
 * across scenes.
 */
using UnityEngine;
using System.Collections;

public class GameManeger : MonoBehaviour
{


    
    public GameObject Clock;
	public GameObject RewardMessage;
	public GameObject ProgressBar;
    public GameObject GiftScore;

    public GameObject DullScreen;
    public GameObject TimeAtTimeFreeze;


	public GameObject GamePlay;
	public GameObject RewardScreen;
    public GameObject BonusPoints;
    public GameObject BonusPointtext;



    public GameObject Circleanimation;
    public GameObject BeltSlowMotion;
    public GameObject TimeFreeze;
    
    public GameObject MissionComplete;
    public GameObject MissionText;
    public GameObject MissionFailed;

    public GameObject TimeFreezeScreen;

    public GameObject MissionStart;
	/// <summary>
	/// Seconds left in the round. CandyManeger also reads it to time bombs.
	/// </summary>
	public int GameOverTimer;
	public GameObject cirleCandyAnimation;
	
	/// <summary>
	/// Cached level. Set_Level writes it to PlayerPrefs, while Get_Level reads PlayerPrefs;
	/// BeltOption, circleAnimation and HandleMissionCompletion read this field directly.
	/// </summary>
	private static int level;
	/// <summary>
	/// Shared belt speed. At 0, candies stop and CandyManeger spawns nothing.
	/// </summary>
	public static float Speed;
	

	

	public GameObject TimeGameOBJ;
	public GameObject Score_Gobj;

	/// <summary>
	/// Time left in the current one-second tick.
	/// </summary>
	private float counter;
	private int lev;
	/// <summary>
	/// The count shown on the time freeze offer screen, with counter_TimeFreeze as its tick timer.
	/// </summary>
	private int Time_TimeFreeze = 5;
	public static int TargetScore;
	public static int Target_Combos = 0;



	private float counter_TimeFreeze = 1;

	//For Save and Take rewards
	public bool isGetReward;
    /// <summary>
    /// When set, a failed round goes straight to the final failure instead of offering the time
    /// freeze.
    /// </summary>
    public bool isAfterActiveTimeFreeze;

	/// <summary>
	/// Gate for circleAnimation; cleared as soon as the coroutine is started.
	/// </summary>
	public bool Ienum_Start_candy;
    /// <summary>
    /// Set after a used freeze ends. HandleTimeUp turns it into isAfterActiveTimeFreeze on the next
    /// failure, so the offer is not repeated.
    /// </summary>
    public  bool isSuccessAfterTimeFreeze;


	void Awake()
	{
		CandyManeger.Gamemngr_Instance = this;
        TimeFreezeManeger.Game_Obj = this;
        PowerUps.GameMnger = this;
        ShopScreen.GameManeger_OBj  = this;
  // Runs after the static references are set, so the level is stored before any Start reads
  // Get_Level.
  LevelInitial();
	}

	void Start () {

        NeocortexData.Neocortex.onPlayingG( NeocortexData.Neocortex.AdPlacement.Interstitial );

        Debug.Log("In game maneger Start");
        isSuccessAfterTimeFreeze = false;
        Ienum_Start_candy = false;
        if(UIManeger.isPressedHelpPlayButton)
        {
            MissionStart.SetActive(true);
            GamePlay.SetActive(false);
            UIManeger.isPressedHelpPlayButton = false;
        }

        isAfterActiveTimeFreeze = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first round lasts 60 seconds.
		if (getTime() == 0)
		{
            setTime(60);
		}
		GameOverTimer = getTime();

		//For Target Score
        if (GameManeger.Get_Level() <= 10)
        {
            Target_Combos = Get_Level();
            TargetScore = (getTime() *  10/2 + (Get_Level() * 10));
        }
        if (GameManeger.Get_Level() > 10 && GameManeger.Get_Level() <= 20)
        {
            Target_Combos = (Get_Level() / 2);
            TargetScore = (getTime() *  10/2 + (Get_Level() / 2 * 20));
        }
        if (GameManeger.Get_Level() > 20 && GameManeger.Get_Level() <= 30)
        {
            Target_Combos = (Get_Level() / 3);
            TargetScore = (getTime() *  10/2 + (Get_Level() / 3 * 20));
        }
        if (GameManeger.Get_Level() > 30)
        {
            Target_Combos = Get_Level() / 4;
            TargetScore = (getTime() *  10/2 + (Get_Level() / 4 * 20));
        }
       

		counter = 1;
        isGetReward = false;

        // Speed rises 0.01 per level from 0.15 and is capped at 0.3, which is reached at level 15.
        Speed = 0.15f + (GameManeger.Get_Level() / 100.0f);
        if(Speed >0.3f)
        {
            Speed = 0.3f;
        }

    }
    public void HandleTargetScore()
    {
        // The round length grows by 10 s per completed level and cycles 60, 70, 80, 90, 60; a
        // missing key also gives 60.
        if (getTime() == 0 || getTime() == 90)
        {
            setTime(60);
        }
        else
        {
            setTime(getTime() + 10);
        }
        GameOverTimer = getTime();
        if (GameManeger.Get_Level() <= 10)
        {
            TargetScore = (getTime() *  10/2 + (Get_Level() * 10));
        }
        // Higher tiers use 30 per bonus step here: level 12 with 70 s gives 350 + 6*30 = 530.
        if (GameManeger.Get_Level() > 10 && GameManeger.Get_Level() <= 20)
        {
            TargetScore = (getTime() *  10/2 + (Get_Level() / 2 * 30));
        }
        if (GameManeger.Get_Level() > 20 && GameManeger.Get_Level() <= 30)
        {
            TargetScore = (getTime() *  10/2 + (Get_Level() / 3 * 30));
        }
        if (GameManeger.Get_Level() > 30)
        {
            TargetScore = (getTime() *  10/2 + (Get_Level() / 4 * 30));
        }
        if (GameManeger.Get_Level() <= 10)
        {
            Target_Combos = Get_Level();
        }
        if (GameManeger.Get_Level() > 10 && GameManeger.Get_Level() <= 20)
        {
            Target_Combos = (Get_Level() / 2);
        }
        if (GameManeger.Get_Level() > 20 && GameManeger.Get_Level() <= 30)
        {
            Target_Combos = (Get_Level() / 3);
        }
        if (GameManeger.Get_Level() > 30)
        {
            Target_Combos = Get_Level() / 4;
        }
    }
	
    public void setTime(int time)
	{
      // Round length in seconds, kept under the gameTime key.
      PlayerPrefs.SetInt("gameTime", time);
	}
    public int getTime()
	{
    return PlayerPrefs.GetInt("gameTime");
	}

	private void LevelInitial()
	{
		
		// The SetLevelFirstTime key reads 0 until it is first written, so only the very first run
		// starts at level 1; later runs load Current_Level.
		if(PlayerPrefs.GetInt("SetLevelFirstTime") == 0)
		{
			GameManeger.level = 1;
			PlayerPrefs.SetInt("SetLevelFirstTime",1);
		}
		else
		{
			GameManeger.level = PlayerPrefs.GetInt("Current_Level");
		}
		Debug.Log(GameManeger.level);
		Set_Level();
		// Every fourth level (4, 8, 12...) is type 2, which also needs Target_Combos combos.
		if (PlayerPrefs.GetInt("Current_Level") % 4 == 0 )
		{
			Set_Level_Type(2);
            Target_Combos = Get_Level();
        }
        else
		{
			Set_Level_Type(1);
		}
	}
	public static int Get_Level()
	{
        return PlayerPrefs.GetInt("Current_Level");
    }

	public static void Set_Level()
	{
		PlayerPrefs.SetInt("Current_Level", level);
	}

	

    // Update is called once per frame
    void Update()
    {
		//For remove this Screen 
		if(MissionComplete.activeSelf == true)
		{
			RewardScreen.SetActive(false);
		}
        // Leaves the round: clears the score, restores normal time scale, swaps the music and
        // loads the menu scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CandyEach.Score = 0;
            SfxPlayer.instance.playSound(SfxPlayer.instance.ButtonClick);
            Time.timeScale = 1;
            MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);
            MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
            Application.LoadLevel("MenuScreen");
            ProgressBar.SetActive(false);
        }
        TimeNScore();
        TimeCounter();
        HandleTimeUp();
        // Clearing Ienum_Start_candy first means one press starts the sweep only once.
        if (PowerUps.isCandyAnimationPressed && Ienum_Start_candy)
        {
            //For start enumerator only once

            Ienum_Start_candy = false;
            StartCoroutine("circleAnimation");
        }



		//For translation in up direction
		if (GiftScore.activeSelf == true)
        {
            GiftScore.transform.Translate(Vector3.up* Time.deltaTime * 0.6f);
		}
        // Restarted on every frame the flag stays set. Each started run waits its own 3 s and then
        // sets Speed again.
        if (PowerUps.isBeltOptionPressed)
        {
            StartCoroutine("BeltOption");
        }
        // The coroutine hides TimeFreezeScreen at once, so it starts once per showing.
        if ( TimeFreezeManeger.isActiveTimeFreeze  && TimeFreezeScreen.activeSelf == true)
        {
            StartCoroutine("istimeFreezePressed");
        }
    }
    /// <summary>
    /// Restores the belt for the freeze window. After 5 s the freeze ends and the round's end is
    /// evaluated again.
    /// </summary>
    IEnumerator istimeFreezePressed()
    {
        Speed = 0.15f + (GameManeger.Get_Level() / 100.0f);
        if (Speed > 0.3f)
        {
            Speed = 0.3f;
        }
        TimeFreezeScreen.SetActive(false);
       yield return new WaitForSeconds(5);
        Debug.Log("in time freee enumrtor");

        TimeFreezeManeger.isActiveTimeFreeze = false;
        isSuccessAfterTimeFreeze = true;
    }

    void TimeNScore()
	{
		UpdateScore();
		if (GamePlay.activeSelf == true)
		{
			Score_Gobj.SetActive(true);
			TimeGameOBJ.SetActive(true);
		}
		else
		{
			Score_Gobj.SetActive(false);
			TimeGameOBJ.SetActive(false);
		}
	}
	/// <summary>
	/// Stops the belt for 3 s, then restores the level's speed only if time is left.
	/// </summary>
	IEnumerator BeltOption()
	{
		Speed = 0;
		yield return new WaitForSeconds(3);
        PowerUps.isBeltOptionPressed = false;
        if (GameOverTimer >0)
        {
            Speed = 0.15f + (level / 100.0f);
            if(Speed >0.3f)
            {
                Speed = 0.3f;
            }
        }
        else
        {
            
                Speed = 0;
        }
	}
	/// <summary>
	/// Stops the belt for 2 s while candies gather at the origin, then pays 10 per gathered candy
	/// (7 candies give +70). A "+N" label floats up for 2 s before speed returns and the belt
	/// return is cleared.
	/// </summary>
	IEnumerator circleAnimation()
	{
		Speed = 0;
		cirleCandyAnimation.SetActive(true);
		MusicPlayer.mp.Play(MusicPlayer.mp.AnimationCandies);
		yield return new WaitForSeconds(2);
		MusicPlayer.mp.StopMusic(MusicPlayer.mp.AnimationCandies);
		cirleCandyAnimation.SetActive(false);
		cirleCandyAnimation.GetComponent<Animation>().Stop();
		if (GiftScore.activeSelf == false)
		{
			CandyEach.Score += 10 * CandyEach.NumOfcandiesAtCircularOption;
		}
		if (CandyEach.NumOfcandiesAtCircularOption > 0)
		{
			GiftScore.SetActive(true);
			GiftScore.transform.position = new Vector3(24,-4,0);
			GiftScore.GetComponent<UILabel>().text ="+"+ (10 * CandyEach.NumOfcandiesAtCircularOption).ToString();
			CandyEach.NumOfcandiesAtCircularOption = 0;
		}
        Debug.Log("up translation");
        yield return new WaitForSeconds(2);
		GiftScore.SetActive(false);
        Speed = 0.15f + (level / 100.0f);
        if (Speed > 0.3f)
        {
            Speed = 0.3f;
        }
        CandyEach.isMoveUp = false;
		PowerUps.isCandyAnimationPressed = false;

	}

	public void UpdateScore()
	{
		Score_Gobj.GetComponent<UILabel>().text =CandyEach.Score.ToString();
	}
	public void TimeCounter()
	{
		TimeGameOBJ.GetComponent<UILabel>().text = (GameOverTimer).ToString();
		// The counter drains by frame time and refills to 1 at each tick, dropping any overshoot
		// below 0. The timer never goes below 0.
		counter -= Time.deltaTime;
		if (counter <= 0 && GameOverTimer >0 )
		{
			GameOverTimer--;
            counter = 1;
		}
		// In the last five seconds the time label and clock animate.
		if (GameOverTimer <=5 && GameOverTimer > 0)
		{
			TimeGameOBJ.GetComponent<Animation>().Play();
			Clock.GetComponent<Animation>().Play();
		}
	}

	public void HandleTimeUp()
	{
        // Runs on every frame of an ended round. It first stops every power-up effect so none
        // carries into the result screens.
        if ( GameOverTimer == 0 && GamePlay.activeSelf == true && TimeFreezeManeger.isActiveTimeFreeze == false)
        {
            Debug.Log("IHandleTimeUp");
            TimeGameOBJ.GetComponent<Animation>().Stop();
            Clock.GetComponent<Animation>().Stop();
            PowerUps.isCandyAnimationPressed = false;
            cirleCandyAnimation.SetActive(false);
            GiftScore.SetActive(false);
            StopCoroutine("circleAnimation");
            StopCoroutine("BeltOption");
            PowerUps.isBeltOptionPressed = false;

            if (GameManeger.Get_Level_Type() == 1 )
			{
				// Type-1 levels pass on score alone. isGetReward and the MissionComplete check
				// keep a running completion from starting again.
				if (CandyEach.Score >= TargetScore && MissionComplete.activeSelf == false && isGetReward == false)
				{
					HandleMissionCompletion();

                }
                else if ((CandyEach.Score < TargetScore  ))
				{

                    // A failure after a used time freeze goes straight to the final failure.
                    if (isSuccessAfterTimeFreeze)
                    {
                        isSuccessAfterTimeFreeze = false;
                        isAfterActiveTimeFreeze = true;
                    }
                    HandleMissionfailed();


                }
			}
			else if (GameManeger.Get_Level_Type() == 2)
			{


                // Type-2 levels also need Combos at or above Target_Combos; otherwise the round
                // fails.
                if (CandyEach.Score >= TargetScore && MissionComplete.activeSelf == false &&  CandyEach.Combos >= GameManeger.Target_Combos )
				{
					HandleMissionCompletion();
				}
				else
				{
                    if (isSuccessAfterTimeFreeze)
                    {
                        isSuccessAfterTimeFreeze = false;
                        isAfterActiveTimeFreeze = true;
                    }
                    HandleMissionfailed();
                    Debug.Log("missiiiiiii fail");


                }
			}
		}

	}
	public void HandleMissionCompletion()
	{

		//if reward not taken yet
		if (GameManeger.level == 1 && isGetReward == false)
		{
			RewardMessage.GetComponent<UILabel>().text = "Time Freeze";

			//For Reward
			TimeFreeze.SetActive(true);
			Circleanimation.SetActive(false);
			BeltSlowMotion.SetActive(false);
			
			
			isGetReward = true;
		}
		else if (GameManeger.level == 2 && isGetReward == false)
		{
			RewardMessage.GetComponent<UILabel>().text = "Sweep";

			//For Reward
			TimeFreeze.SetActive(false);
			Circleanimation.SetActive(true);
			BeltSlowMotion.SetActive(false);
			
			
			isGetReward = true;
		}
		else if (GameManeger.level == 3 && isGetReward == false)
		{
			RewardMessage.GetComponent<UILabel>().text = "Cease";

			//For Reward
			TimeFreeze.SetActive(false);
			Circleanimation.SetActive(false);
			BeltSlowMotion.SetActive(true);
			
			isGetReward = true;
		}

		if (isGetReward == true)
		{

			StartCoroutine(WaitAtRewardScreen());

		}
		// HandleTimeUp calls this each frame until the round closes; the mission text shows
		// while the completion runs, so it starts only once.
		else if (MissionText.activeSelf == false)
		{
			StartCoroutine("WaitNoReward");
		}
        
	}
	/// <summary>
	/// Shows the success message for 4 s with the belt stopped. Type-2 levels also add
	/// Target_Combos*5 credits, so a target of 6 combos gives 30.
	/// </summary>
	IEnumerator WaitNoReward()
	{
		Speed = 0;

        MissionText.SetActive(true);

        DullScreen.SetActive(true);
        MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);
        SfxPlayer.instance.playSound(SfxPlayer.instance.MissionSuceess);
        if (GameManeger.Get_Level_Type() == 2)
        {
            GameCredits.setInGameCredits_Add(Target_Combos * 10/2);
            BonusPoints.SetActive(true);
            BonusPointtext.GetComponent<UILabel>().text = (Target_Combos * 10 / 2).ToString();
        }
        MissionText.GetComponent<UILabel>().text = "MISSION COMPLETED !!";
		yield return new WaitForSeconds(1);
        // Translate runs once here, so the text moves by a single frame's step.
        MissionText.transform.Translate(Vector3.up * Time.deltaTime * 0.8f);
        yield return new WaitForSeconds(3);
        DullScreen.SetActive(false);
        BonusPoints.SetActive(false);
        // The level advances only while the message is still showing. The progress step runs
        // before HandleTargetScore, so it sees the finished round's length.
        if (MissionText.activeSelf == true)
        {

            Debug.Log("Get_Level()" + GameManeger.Get_Level());

			level = Get_Level() + 1;
			Set_Level();
			Set_Level_Type(1);
			Debug.Log("Level"+Get_Level());
            Handle_Progress_LevelSuccess();
            HandleTargetScore();

        }
        MissionText.SetActive(false);
        GamePlay.SetActive(false);
        // The completion panel is skipped while the mission start screen is up.
        if (MissionStart.activeSelf == false)
        {
            MissionComplete.SetActive(true);
            ProgressBar.SetActive(true);
        }


        // If the new level is a multiple of 4 it becomes type 2, and the combo streak restarts
        // from 0.
        if (GameManeger.Get_Level() % 4 == 0)
        {
            GameManeger.Set_Level_Type(2);
            CandyEach.Combos = 0;
        }


        CandyEach.isMoveUp = false;
		CandyEach.Score = 0;
        Speed = 0.15f + (GameManeger.Get_Level() / 100.0f);
        if (Speed > 0.3f)
        {
            Speed = 0.3f;
        }
    }

    /// <summary>
    /// Like WaitNoReward, but after advancing the level it shows the reward screen for 3 s before
    /// the completion panel.
    /// </summary>
    IEnumerator WaitAtRewardScreen()
	{
		Speed = 0;
		

        MissionText.SetActive(true);
        DullScreen.SetActive(true);

        MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);
        SfxPlayer.instance.playSound(SfxPlayer.instance.MissionSuceess);
        if (GameManeger.Get_Level_Type() == 2)
        {
            GameCredits.setInGameCredits_Add(Target_Combos * 10/2);
            BonusPoints.SetActive(true);
            BonusPointtext.GetComponent<UILabel>().text = (Target_Combos * 10 / 2).ToString();
        }
        MissionText.GetComponent<UILabel>().text = "MISSION COMPLETED !!";
        yield return new WaitForSeconds(1);
        MissionText.transform.Translate(Vector3.up * Time.deltaTime * 0.8f);
        yield return new WaitForSeconds(3);
        BonusPoints.SetActive(false);
        DullScreen.SetActive(false);
        GamePlay.SetActive(false);
        // The flag holds until the round is closed, so HandleTimeUp does not start the reward
        // again meanwhile; the next success can pass its check.
        isGetReward = false;

        if (MissionText.activeSelf == true)
		{

			Debug.Log("Get_Level()" +GameManeger.Get_Level());

			level = Get_Level() + 1;
			Set_Level();
			Set_Level_Type(1);
			Debug.Log("Level" + Get_Level());
            Handle_Progress_LevelSuccess();
            HandleTargetScore();


        }
        MissionText.SetActive(false);
		
		if ( MissionComplete.activeSelf == false)
		{
            Debug.Log("bug is here ");
            RewardScreen.SetActive(true);
		}
		yield return new WaitForSeconds(3);

		RewardScreen.SetActive(false);
        if (MissionStart.activeSelf == false)
        {
            RewardScreen.SetActive(false);
            MissionComplete.SetActive(true);
            ProgressBar.SetActive(true);
        }
        if (GameManeger.Get_Level() % 4 == 0)
        {
            GameManeger.Set_Level_Type(2);
        }
        CandyEach.Score = 0;
        CandyEach.Combos = 0;
        CandyEach.isMoveUp = false;
        Speed = 0.15f + (GameManeger.Get_Level() / 100.0f);
        if (Speed > 0.3f)
        {
            Speed = 0.3f;
        }

    }

    public void Handle_Progress_LevelFail()
    {
        // Failure grants half a point per ten points of score: a score of 230 gives 50*23/100 = 11
        // exp.
        int exp = Progress.GetExperiance();
        int prog = ((50 * (CandyEach.Score / 10))/ 100) + exp;
        Progress.SetExp(prog);
        // Rank goes up once for each hundred that exp passes. The progress bar takes the hundred
        // off later, so exp left above 100 when the bar was closed early does not count again.
        if ((prog - 1) / 100 > (exp - 1) / 100)
        {
            Progress.SetRank((Progress.GetRank()) + 1);
        }
        Debug.Log("in handle progresss fail" + Progress.GetExperiance());

    }
    public void Handle_Progress_LevelSuccess()
    {
        int exp = Progress.GetExperiance();
        // Success grants half the round length; the score term is multiplied by 0. A 60 s round
        // gives 30 exp.
        int prog = ((CandyEach.Score / 10) * (0)) + ((50 * getTime()) / 100) + exp;
        Progress.SetExp(prog);
        // From exp 90, gaining 30 gives (119/100 = 1) > (89/100 = 0), so the rank rises once.
        if ((prog - 1) / 100 > (exp - 1) / 100)
        {
            Progress.SetRank((Progress.GetRank()) + 1);
        }
        Debug.Log("in handle progresss" + Progress.GetExperiance());

    }


	public void HandleMissionfailed()
	{

        // HandleTimeUp calls this on each frame of the ended round. Above level 1 the first result
        // is the freeze offer; once the offer is spent, or on level 1, StopCoroutine by name ends
        // every pending offer before the final failure starts.
        if ( !(TimeFreezeManeger.isActiveTimeFreeze ) && !isAfterActiveTimeFreeze && GameManeger.level> 1)
        {
            
            StartCoroutine("MissionfailedbeforeTimeFreeze");

        }
        else if (isAfterActiveTimeFreeze || GameManeger.level == 1 )
        {
            
            StopCoroutine("MissionfailedbeforeTimeFreeze");
            StartCoroutine("MissionfailedAfterTimeFreeze");
        }

	}
    /// <summary>
    /// Stops the belt and shows the freeze offer. The count label steps once per start of this
    /// coroutine. If the freeze is not active after 5 s, the offer counts as spent.
    /// </summary>
    IEnumerator MissionfailedbeforeTimeFreeze()
    {

        Debug.Log("in failed");
        Speed = 0;
        TimeFreezeScreen.SetActive(true);
        CandyEach.isMoveUp = false;
        counter_TimeFreeze -= Time.deltaTime;
        if (counter_TimeFreeze <= 0 && Time_TimeFreeze > 0)
        {
            Time_TimeFreeze--;
            counter_TimeFreeze = 1;
        }
        TimeAtTimeFreeze.GetComponent<UILabel>().text = (Time_TimeFreeze).ToString();
        yield return new WaitForSeconds(5);
        if (!TimeFreezeManeger.isActiveTimeFreeze)
        {
            isAfterActiveTimeFreeze = true;
        }

    }
    /// <summary>
    /// Shows "MISSION FAILED" for 3 s, grants failure exp and shows the failure panel once. The
    /// level is unchanged, so the round restarts with the same time.
    /// </summary>
    IEnumerator MissionfailedAfterTimeFreeze()
    {
        
            Speed = 0;
       
          
            TimeFreezeScreen.SetActive(false);


        CandyEach.isMoveUp = false;
        MissionText.SetActive(true);
       
        MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);


        SfxPlayer.instance.playSound(SfxPlayer.instance.MissionFail);
        Debug.Log("position" + MissionText.transform.position);
        MissionText.GetComponent<UILabel>().text = "MISSION FAILED !!";

        DullScreen.SetActive(true);
        yield return new WaitForSeconds(1);
        MissionText.transform.Translate(Vector3.up * Time.deltaTime * 0.8f);
        yield return new WaitForSeconds(2);
        DullScreen.SetActive(false);
        if (MissionText.activeSelf == true)
        {
            Handle_Progress_LevelFail();
            Debug.Log("in method");
        }
        MissionText.SetActive(false);

            Speed = 0.15f + (GameManeger.Get_Level()/100.0f);
            if(Speed > 0.3f)
            {
                Speed = 0.3f;
            }
        
        GamePlay.SetActive(false);
		if (MissionFailed.activeSelf == false)
		{
            NeocortexData.Neocortex.onGameoverG( NeocortexData.Neocortex.AdPlacement.Interstitial );
            MissionFailed.SetActive(true);
            ProgressBar.SetActive(true);
		}
		GameOverTimer = getTime();

        // The retry target uses 10 per bonus step: level 25 with 60 s gives 300 + 8*10 = 380.
        if (Get_Level() <= 10)
        {
            Target_Combos = Get_Level();
            TargetScore = (getTime() *  10/2 + (Get_Level() * 10));
        }
        if (Get_Level() > 10 && Get_Level() <= 20)
        {
            
            TargetScore = (getTime() *  10/2 + (Get_Level() / 2 * 10));
            Target_Combos = (Get_Level() / 2);
        }
        if (Get_Level() > 20 && Get_Level() <= 30)
        {
            
            TargetScore = (getTime() *  10/2 + (Get_Level() / 3 * 10));
            Target_Combos = (Get_Level() / 3);
        }
        if (Get_Level() > 30)
        {
            Target_Combos = Get_Level() / 4;
            TargetScore = (getTime() *  10/2 + (Get_Level() / 4 * 10));
        }
        //For after TimeFreeze
        isAfterActiveTimeFreeze = false;


    }
    /// <summary>
    /// Type 1 needs only the target score; type 2 also needs the combo target. The type is kept
    /// under the LevelType key.
    /// </summary>
    public static void Set_Level_Type(int typ)
    {
        PlayerPrefs.SetInt("LevelType", typ);
    }
    public static int Get_Level_Type()
    {
        return PlayerPrefs.GetInt("LevelType");
    }

}
