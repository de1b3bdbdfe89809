/*
 * Runs the end-of-round results screen. ShowGameOver is the entry point: it restores the player's
 * guns, records level unlocks and wears down equipped armor and gloves. ShowQOver then fills in
 * the per-mode stats, pays coins and schedules the star reveal, and ShowOverPanel opens the panel
 * with its buttons held back behind a full-screen ad. Button clicks arrive in ResponseQOverBtn,
 * which either reloads the current scene or loads the menu scene in the background, with OnGUI
 * driving the progress slider until the load may activate. The static playCount survives scene
 * reloads and paces the rating prompt and the try-gun offer.
 */
using System;

using UnityEngine;

using System.Collections;

using System.Collections.Generic;



//结算页面

public class OverUI : MonoBehaviour

{

	public GameObject qOver;
	
	
	public UILabel kills, headShots, time, reward;
	

	public GameObject levelObj;
	
	public UILabel level;
	

	public GameObject nextLevelBtn;
	

	bool btnEnable;
	

	public UILabel result;
	
	public UILabel mode;
	

	public GameObject btns;
	
	
	/// <summary>
	/// Reassigned by each instance's Start so other scripts can reach the live results screen
	/// without a reference.
	/// </summary>
	public static OverUI overUIScript;
	
	
	/// <summary>
	/// Holds Restart or NextLevel so ShowTryGunDelay can either run it at once or leave it pending
	/// while the try-gun offer is shown.
	/// </summary>
	public System.Action action;
	

	GameObject go1, go2, go3;
	
	
	public GameObject[] starsParent;
	

	/// <summary>
	/// Star icons revealed one at a time by star1 to star3 through Invoke; ClearAllStars hides all
	/// three before a new reveal or a return to the menu.
	/// </summary>
	public GameObject[] stars;
	

	public GameObject starBg;

    /// <summary>
    /// Counts finished rounds in this process and, being static, survives scene reloads.
    /// ShowGameOver increments it, ShowRateDelay looks for 2 and 5, and ShowTryGunDelay offers a
    /// gun only when it is even.
    /// </summary>
    public static int playCount = 0;
	
	
	/// <summary>
	/// Hides the results panel until ShowGameOver opens it.
	/// </summary>
	void Start()

	{
	 	qOver.SetActive(false);
		overUIScript = this;

	}
	

	void ClearAllStars()

	{
		stars[0].SetActive(false);
		stars[1].SetActive(false);
		stars[2].SetActive(false);
	}
	

	public void star1()

	{
		stars[0].SetActive(true);
	}
	

	public void star2()

	{
		stars[1].SetActive(true);
	}
	

	public void star3()

	{
		stars[2].SetActive(true);
	}
	

	
	public UISlider slider;
	
	
	public static string LScene = "UI2";

    static Dictionary<string, int> bx;

    int chCount = 3;
	

	
	void Update()

	{
	}

	

	/// <summary>
	/// A win already advanced the mode's curSelectLevel in ShowQOver, so it is stepped back here to
	/// replay the same level; e.g. winning level 3 left it at 4, and this returns it to 3 before
	/// the current scene reloads. Competitive mode keeps no level counter, and a loss never
	/// advanced one.
	/// </summary>
	void Restart()

	{
		PlayerRManager.player.blood = 100f;


		qOver.SetActive(false);

		if(GameR.gameManager.bWin)
		{
			switch(GameR.modeManager.curMode)
			{
			    case GameMode.BreakBomb://进攻模式  
                    BreakBombModeManager.curSelectLevel--;
				    break;
			
			    case GameMode.HostageRescue://人质拯救 
                    HostageRescueModeManager.curSelectLevel--;
                    break;
			
			    case GameMode.CompetitiveMode://史上塔楼模式
				    break;

			    case GameMode.ZombieMode://僵尸模式
                    ZombieQModeManager.curSelectLevel--;
				    break;

			}
		}

		Application.LoadLevel(Application.loadedLevel);


	}
	

	/// <summary>
	/// Reloads the same scene; a win already advanced the level counter in ShowQOver, so the reload
	/// starts the following level without any change here.
	/// </summary>
	void NextLevel()

	{
		PlayerRManager.player.blood = 100f;
		qOver.SetActive(false);

		Application.LoadLevel(Application.loadedLevel);


	}
	

	/// <summary>
	/// Dispatches on the name of the last clicked button held in BtnClick.btnname. Clicks are
	/// dropped while a scene load is in progress. Restart, Menu, WatchVideoNext and NextLevel
	/// return at once; the remaining names are checked in turn and at most one can match.
	/// </summary>
	public void ResponseQOverBtn()

	{
		if(GameR.gameState==GameState.PROGRESS)
		{
			return;
		}
		

		string btnName = BtnClick.btnname;

		if(btnName=="RestartBtn")
		{
			// Restart is stored rather than called so the try-gun offer can come first.
			action = Restart;


			AdsManager.HideBanner();
			ShowTryGunDelay();
			
			return;
		}


		if(btnName=="MenuBtn")
		{
			AdsManager.ShowBanner();
			ClearAllStars();
			GameR.gameManager.AddYDCount();
			// BackMenu receives BackMenuDelay as its callback, which starts the menu load and
			// switches on the progress slider.
			GameManager.BackMenu(BackMenuDelay);
			
			return;
		}

		if(btnName=="WatchVideoNext")
		{
		    // With a reward ad ready, NextLevel runs as the ad's callback; without one, a plain ad
		    // is requested and the next level loads straight away.
		    if (AdsManager.HasRewardAds())
		    {
		        AdsManager.ShowRewardAds(NextLevel, 1);
		    }
		    else
		    {
                AdsManager.ShowAdsLc();
                NextLevel();
            }
		    
			return;
		}

		if(btnName=="NextLevelBtn")
		{

			AdsManager.HideBanner();
			action = NextLevel;
			ShowTryGunDelay();
			
			return;
		}
		

		if (btnName == "RateBtn")
		{
			GameManager.RateGame();

		}

        if (btnName == "ShareBtn")
        {
            GameManager.ShareOther();
        }

        if (btnName == "RankBtn")
        {
		
			// Each mode submits to the board for the current map, numbered 1 to 4: its stored level,
			// read at curMapIndex-1 because storage is zero-based, or in competitive mode its wins.
			// On any other map index nothing is submitted, but the board is still shown.
			switch (GameR.modeManager.curMode)
			{
				case GameMode.BreakBomb:
					switch(GameR.mapManager.curMapIndex)
					{
						case 1:
							GameManager.submitScore("LEADERBOARD_ID_BREAKBOMB_MAP1",GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1));
						break;
						case 2:
							GameManager.submitScore("LEADERBOARD_ID_BREAKBOMB_MAP2",GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1));
						break;
						case 3:
							GameManager.submitScore("LEADERBOARD_ID_BREAKBOMB_MAP3",GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1));
							break;
						case 4:
							GameManager.submitScore("LEADERBOARD_ID_BREAKBOMB_MAP4",GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1));
							break;
					}

                    // 进攻模式排行榜
                    GameManager.ShowLeaderboardsRequested();
                    break;

                case GameMode.CompetitiveMode:// 史上塔楼
                    PlayerRManager.player.getCTJ(GameR.mapManager.curMapIndex);
					switch(GameR.mapManager.curMapIndex)
					{
						case 1:
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP1",PlayerRManager.player.CWin);
						break;
						case 2:
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP2",PlayerRManager.player.CWin);
						break;
						case 3:
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP3",PlayerRManager.player.CWin);
							break;
						case 4:
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP4",PlayerRManager.player.CWin);
							break;
					}
                    // 史上塔楼排行榜
                    GameManager.ShowLeaderboardsRequested();
                    break;

                case GameMode.HostageRescue:

					switch(GameR.mapManager.curMapIndex)
					{
						case 1:
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP1",GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1));
						break;
						case 2:
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP2",GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1));
						break;
						case 3:
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP3",GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1));
							break;
						case 4:
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP4",GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1));
							break;
					}
                    // 人质拯救排行榜
                    GameManager.ShowLeaderboardsRequested();
                    break;
			}

        }

	    if (btnName == "Game1")
	    {
	        GameManager.OpenDownload("com.ixdanex.shootsniper");
        }

	    if (btnName == "GetFreeCoin") {
	        AdsManager.ShowRewardAds();
	    }
	}

	/// <summary>
	/// Switching to PROGRESS here blocks further button clicks and lets OnGUI drive the slider
	/// while the menu scene loads.
	/// </summary>
	void BackMenuDelay()

	{
		StartCoroutine(loadScene());
		
		ShowProgressUI();


	}

	

    /// <summary>
    /// Loads LScene in the background with activation held back, so the scene does not switch until
    /// CompleteSlider allows it; the operation is kept in GameR.async, where OnGUI reads its
    /// progress.
    /// </summary>
    IEnumerator loadScene() {
        GameR.async = Application.LoadLevelAsync(LScene);
        GameR.async.allowSceneActivation = false;
        yield return GameR.async;
    }

    //显示结算界面
    void ShowOverPanel()
	{
		qOver.SetActive(true);
		AdsManager.ShowBanner();

		// Buttons stay hidden for 1.5 seconds; ShowOverBtns then requests a full-screen ad and
		// ShowOverBtnsAd reveals them when the ad calls back.
		btns.SetActive(false);
		Invoke("ShowOverBtns",1.5f);

	}

	void ShowOverBtns()
	{
		AdsManager.ShowFullAds(ShowOverBtnsAd,true);
	}



    void ShowOverBtnsAd()
	{
		
		// By now ShowGameOver has already incremented playCount, so the second finished round is
		// seen as 2.
		ShowRateDelay();
		btns.SetActive(true);
	}


	//显示结算数据
	void ShowQOver()

	{
		// Earlier results are cleared first: stars hidden, btnEnable reset, slider hidden; then
		// the win or loss sound plays and the star background follows the outcome.
		QDT.qdt.ShowResult(false,false);

		btnEnable = false;

		ClearAllStars();

		slider.gameObject.SetActive(false);
		

		if(GameR.gameManager.bWin)//结算页面胜利状态
		{
			GameSoundResR.gameSoundRes.PlayWin();
			starBg.SetActive(true);
		}

		else//结算页面失败
		{
			GameSoundResR.gameSoundRes.PlayLost();
			starBg.SetActive(false);
		}


		PlayerR player = null;
		// Each branch reads kills, headshots and start time from that mode's static manager, adds
		// GameManagerR.rewardCoins to the player's coins and, on a win, picks a star count from
		// hit accuracy. Elapsed time is truncated, e.g. 125.7 seconds shows as 125.
		switch(GameR.modeManager.curMode)
		{
			case GameMode.CompetitiveMode://史上塔楼
			case GameMode.SniperMode://迷你枪
			case GameMode.KnifeMode://近战突击

				PlayerRManager.player.AddKillCount(GangsterQModeManager.killedCount);
			
				kills.text = string.Empty+GangsterQModeManager.killedCount;
				headShots.text = string.Empty+GangsterQModeManager.headshots;
				time.text = string.Empty+((int)(Time.time-GangsterQModeManager.playTime));

                int reward_ = GameManagerR.rewardCoins;

				if(GameR.modeManager.curMode==GameMode.CompetitiveMode)//史上塔楼
				{
					reward.text = string.Empty+reward_;
					PlayerRManager.player.setCTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
				}
				
				else if(GameR.modeManager.curMode==GameMode.SniperMode)//迷你枪
				{
					reward.text = string.Empty+reward_;
					PlayerRManager.player.setSTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
				}
				
				else if(GameR.modeManager.curMode==GameMode.KnifeMode)//近战突击
				{
					reward.text = string.Empty+reward_;
					PlayerRManager.player.setKTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
				}

				levelObj.SetActive(false);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+reward_);




				if(GameR.gameManager.bWin)
				{
					player = PlayerRManager.player;
					// Accuracy is hits over shots: 8 of 10 gives 0.8 and three stars, 6 of 10
					// gives two, and 5 of 10 gives one because the 0.5 bound is exclusive. Stars
					// appear one per second and ShowCBtn follows one second after the last.
					float score = (float)player.shoothited/player.shootCount;

					if(score>0.7f)
					{
						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("star3",3f);
						Invoke("ShowCBtn",4f);
					}

					else if(score<=0.7f&&score>0.5f)
					{
						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("ShowCBtn",3f);
					}
					else
					{
						Invoke("star1",1f);
						Invoke("ShowCBtn",2f);
					}

				}
				else
				{
					Invoke("ShowCBtn",1.0f);
				}



				break;
		
			case GameMode.ZombieMode://僵尸模式

				kills.text = string.Empty+ZombieQModeManager.killedCount;
				headShots.text = string.Empty+ZombieQModeManager.headshots;
				time.text = string.Empty+((int)(Time.time-ZombieQModeManager.playTime));

				reward.text=string.Empty+GameManagerR.rewardCoins;


				levelObj.SetActive(true);

				player = PlayerRManager.player;
				player.setCoins(player.coins+GameManagerR.rewardCoins);



				level.text = "L:"+ZombieQModeManager.curSelectLevel;



				if(GameR.gameManager.bWin)
				{

					float score = (float)player.shoothited/player.shootCount;

					Debug.Log(player.shoothited);
					Debug.Log(player.shootCount);


					int earnedStars = 0;


					Debug.Log("score:"+score);


					if(score>0.7f)
					{

						earnedStars = 3;


						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("star3",3f);
						Invoke("ShowCBtn",4f);
					}

					else if(score<=0.7f&&score>0.5f)
					{

						earnedStars = 2;
						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("ShowCBtn",3f);
					}
					else
					{

						earnedStars = 1;

						Invoke("star1",1f);
						Invoke("ShowCBtn",2f);
					}


					// Only an improvement over the saved best is written, so replaying a level
					// with fewer stars keeps the old count; e.g. saved 3 and earned 2 leaves 3.
					// The map index is shifted to zero-based for storage.
					int savedStars = GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,ZombieQModeManager.curSelectLevel);

					if(earnedStars>savedStars)
					{
						GameR.modeManager.setStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,ZombieQModeManager.curSelectLevel,earnedStars);
					}


					// The counter advances only after the stars are stored against the level just
					// played; Restart undoes this step and NextLevel relies on it.
					ZombieQModeManager.curSelectLevel++;
					
				}

				else
				{
					Invoke("ShowCBtn",1.0f);
				}





				break;
		
			// Elite rounds award no stars and keep no level, so the buttons unlock after one
			// second whatever the outcome.
			case GameMode.EliteMode://精英模式

				kills.text = string.Empty+EliteQModeManager.killedCount;
				headShots.text = string.Empty+EliteQModeManager.headshots;
				time.text = string.Empty+((int)(Time.time-EliteQModeManager.playTime));

			
			
				reward.text = string.Empty+GameManagerR.rewardCoins;

				levelObj.SetActive(false);







				PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);

			
				PlayerRManager.player.setETJ(GameR.gameManager.bWin,EliteQModeManager.killedCount,EliteQModeManager.headshots);
				Invoke("ShowCBtn",1.0f);
				break;
	
			case GameMode.BreakBomb://进攻模式

                PlayerRManager.player.AddKillCount(BreakBombModeManager.killedCount);
				kills.text = string.Empty+BreakBombModeManager.killedCount;
				headShots.text =string.Empty+ BreakBombModeManager.headshots;
				time.text = string.Empty+((int)(Time.time-BreakBombModeManager.playTime));




				reward.text = string.Empty+GameManagerR.rewardCoins;
				levelObj.SetActive(true);

				player = PlayerRManager.player;
				player.setCoins(player.coins+GameManagerR.rewardCoins);

				level.text = "L"+BreakBombModeManager.curSelectLevel;


				if(GameR.gameManager.bWin)
				{


					float score = (float)player.shoothited/player.shootCount;

					Debug.Log(player.shoothited);
					Debug.Log(player.shootCount);


					int earnedStars = 0;

				
					Debug.Log("score:"+score);


					// In this mode a win with no hits at all also earns three stars.
					if(score>0.7f||(player.shoothited==0))
					{

						earnedStars = 3;

						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("star3",3f);
						Invoke("ShowCBtn",4f);
					}

					else if(score<=0.7f&&score>0.5f)
					{
						earnedStars = 2;

						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("ShowCBtn",3f);
					}
					else
					{
						earnedStars = 1;
						Invoke("star1",1f);
						Invoke("ShowCBtn",2f);
					}



					int savedStars = GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,BreakBombModeManager.curSelectLevel);

					if(earnedStars>savedStars)
					{
						GameR.modeManager.setStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,BreakBombModeManager.curSelectLevel,earnedStars);
					}

					BreakBombModeManager.curSelectLevel++;
				}

				else
				{
					Invoke("ShowCBtn",1.0f);
				}



				break;
		

			case GameMode.HostageRescue://人质拯救

                PlayerRManager.player.AddKillCount(HostageRescueModeManager.killedCount);
				kills.text = string.Empty+HostageRescueModeManager.killedCount;
				headShots.text = string.Empty+HostageRescueModeManager.headshots;
				time.text = string.Empty+((int)(Time.time-HostageRescueModeManager.playTime));


				reward.text = string.Empty+GameManagerR.rewardCoins;
				levelObj.SetActive(true);

				player = PlayerRManager.player;
				player.setCoins(player.coins+GameManagerR.rewardCoins);

				level.text = "L"+HostageRescueModeManager.curSelectLevel;

				if(GameR.gameManager.bWin)
				{



					float score = (float)player.shoothited/player.shootCount;

					Debug.Log(player.shoothited);
					Debug.Log(player.shootCount);


					int earnedStars = 0;

							
					Debug.Log("score:"+score);



					if(score>0.7f||(player.shoothited==0))
					{


						earnedStars = 3;

						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("star3",3f);
						Invoke("ShowCBtn",4f);
					}

					else if(score<=0.7f&&score>0.5f)
					{

						earnedStars = 2;
						Invoke("star1",1f);
						Invoke("star2",2f);
						Invoke("ShowCBtn",3f);
					}
					else
					{

						earnedStars = 1;
						Invoke("star1",1f);
						Invoke("ShowCBtn",2f);
					}



					
					int savedStars = GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,HostageRescueModeManager.curSelectLevel);

					if(earnedStars>savedStars)
					{
						GameR.modeManager.setStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,HostageRescueModeManager.curSelectLevel,earnedStars);
					}
					
					HostageRescueModeManager.curSelectLevel++;
				}
				
				else
				{
					Invoke("ShowCBtn",1.0f);
				}



				break;
		
		}


		// Hides the in-play HUD now that the results are filled in.
		PlayUI.playUIScript.ShowPlay(false);



	}


	void EnableBtn()

	{
		btnEnable = true;
	}
	

	/// <summary>
	/// The rating prompt appears only after a win, at the second finished round while rateCount is
	/// 0 or the fifth while it is 1; each prompt raises rateCount, so the same pairing is not met
	/// again.
	/// </summary>
	void ShowRateDelay()

	{
		if((PlayerRManager.player.rateCount==0&&playCount==2)||(PlayerRManager.player.rateCount==1&&playCount==5))
		{
			if(GameR.gameManager.bWin)
			{
				PlayRateFps1.playRateScript.ShowPlayRate();
				PlayerRManager.player.AddRateCount ();
			}

		}

	}



	/// <summary>
	/// Entry point for ending a round; reason 1 labels a loss as TIME UP and any other value as YOU
	/// FAIL. The level unlock below reads curSelectLevel before ShowQOver advances it, so the two
	/// steps must keep this order.
	/// </summary>
	public void ShowGameOver(int reason)

	{
		GameR.gameManager.AddYDCount();

		// If the weapon for the selected main or side gun is not active, the gun recorded in
		// TryGun is equipped again, falling back to M4A1 or Deagle when none was recorded.
		if(!GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedMainGun).active)
		{
			if(TryGun.preMainGun!=GUNS.NULL)
			{
				GameR.weaponManager.EquipGun((int)TryGun.preMainGun);
			}
			else
			{
				GameR.weaponManager.EquipGun((int)GUNS.M4A1);
			}
		}

		if(!GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedSubGun).active)
		{
			if(TryGun.preSubGun!=GUNS.NULL)
			{
				GameR.weaponManager.EquipGun((int)TryGun.preSubGun);
			}
			else
			{
				GameR.weaponManager.EquipGun((int)GUNS.Deagle);
			}
		}


		PlayUI.playUIScript.ShowRadar(false);

        
		GameR.SetGameState(GameState.QGAMEOVER);

		if(GameR.gameManager.bWin)
		{
			result.text = "YOU WIN!";
			result.color = Color.green;


			int unlockedLevel = 1;

			switch(GameR.modeManager.curMode)
			{
				case GameMode.BreakBomb://进攻模式
					unlockedLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
				
					// Winning the highest unlocked level unlocks the next one: with 3 unlocked,
					// winning level 3 stores 4, while replaying level 1 changes nothing.
					if(BreakBombModeManager.curSelectLevel>=unlockedLevel)
					{
						GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex-1,unlockedLevel+1);
					}


					levelObj.SetActive(true);
					level.text = "L"+BreakBombModeManager.curSelectLevel;
					nextLevelBtn.SetActive(true);
					break;
			
				case GameMode.HostageRescue://人质拯救模式

					unlockedLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
				
					if(HostageRescueModeManager.curSelectLevel>=unlockedLevel)
					{
						GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex-1,unlockedLevel+1);
					}

					levelObj.SetActive(true);
					level.text = "L"+HostageRescueModeManager.curSelectLevel;
					nextLevelBtn.SetActive(true);



					break;
			
				case GameMode.CompetitiveMode://史上塔楼模式
					
					levelObj.SetActive(false);
					nextLevelBtn.SetActive(false);
					break;
		
				case GameMode.ZombieMode://僵尸模式

					// Zombie progress is a single value shared by all maps rather than stored per
					// map index.
					if(ZombieQModeManager.curSelectLevel>=GameR.modeManager.zombieModeLevel)
					{
						GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel+1);
					}
					break;
				
			
				default:

					levelObj.SetActive(false);
					nextLevelBtn.SetActive(false);
					break;
			}
		}

		else
		{
			if(reason==1)
			{
				result.text = "TIME UP";
				result.color = Color.red;
			}
			else
			{
				result.text = "YOU FAIL";
				result.color = Color.gray;
			}

			nextLevelBtn.SetActive(false);
		}


		// Each finished round costs the selected armor one point of durability, and at zero one
		// item is used up; e.g. damage 1 and count 2 become damage 0 and count 1.
		PropR armor = GameR.propManager.getCurSelectedArmor();
		if(armor.getCount()>0)
		{
			armor.setDamage(armor.getDamage()-1,false);
			
			if(armor.getDamage()<=0)
			{
				armor.setCount(armor.getCount()-1,false);
			}

			Debug.Log("armor.getDamage():"+armor.getDamage());
		}
		

		// Gloves wear down by the same rule as armor.
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		if(gloves.getCount()>0)
		{
			gloves.setDamage(gloves.getDamage()-1,false);
			
			if(gloves.getDamage()<=0)
			{
				gloves.setCount(gloves.getCount()-1,false);
			}

			Debug.Log("gloves.getDamage():"+gloves.getDamage());
		}


		
		ShowQOver();

        ShowOverPanel();

	    // Incremented after ShowOverPanel but before its delayed buttons, so ShowRateDelay and
	    // later clicks see the new count.
	    playCount++;

        ShowOverBtn();
    }

    /// <summary>
    /// Runs last, so these two children of the panel's bottom group end with the next-level button
    /// shown and the video button hidden, whatever was set for them earlier in ShowGameOver.
    /// </summary>
    private void ShowOverBtn()
    {
        qOver.transform.Find("bottom/NextLevelBtn").gameObject.SetActive(true);
        qOver.transform.Find("bottom/WatchVideoNext").gameObject.SetActive(false);
    }

    /// <summary>
    /// Fired by Invoke after the last star appears, or after one second when no stars are shown.
    /// </summary>
    void ShowCBtn()

	{
		EnableBtn();
	}


    /// <summary>
    /// Polls the shared load while in PROGRESS. With activation held back, Unity reports progress
    /// stopping at 0.9, so reaching 0.9 counts as loaded and CompleteSlider lets the scene switch.
    /// The Invoke may be scheduled on several GUI events before the switch happens; each one sets
    /// the same flag.
    /// </summary>
    void OnGUI()
    {
		if(GameR.gameState==GameState.PROGRESS)
		{
			slider.value = GameR.async.progress;
			
			if(GameR.async.progress>=0.9f||GameR.async.isDone)
			{
				Invoke("CompleteSlider",0.1f);
				slider.value = 1.0f;
			}
		}
    }
    
    public void CompleteSlider()

	{
		GameR.async.allowSceneActivation = true;
	}


	public void ShowProgressUI()

	{
		GameR.SetGameState(GameState.PROGRESS);
		
		slider.gameObject.SetActive(true);
	}

    // 显示尝试枪械(退出游戏流程)
    void ShowTryGunDelay()
    {
        // After a started game, on an even playCount and with a recommended gun, the try-gun offer
        // is shown and action stays pending instead of running; otherwise action runs at once.
        // E.g. after the second finished round playCount is 2 and the offer appears; after the
        // third it does not.
        bool gunAlreadyShow = false;
        if (GameR.gameManager.bStartedGame && (playCount%2)==0 && PlayUI.playUIScript.recoGun != GUNS.NULL)
        {
            gunAlreadyShow = true;
            TryGun.tryGunScript.Show(true, PlayUI.playUIScript.recoGun);
        }
        if (!gunAlreadyShow)
        {
            action();
        }
    }

}
