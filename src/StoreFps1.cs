/*
 * Drives the main-menu store screen, which switches between level-select, weapon, shop, ranking
 * and settings panels and reacts to their buttons. One OnClick handler dispatches on the clicked
 * button's name and calls a Show* method, which sets GameR.gameState, activates one panel and
 * redraws it from the weapon, map, mode and player managers. The state it shares across calls is
 * the selected weapon index, the level page and the selected level. Purchases and ad rewards go to
 * Shop, GameManager.OpenPay and AdsManager, which call back into Pay, Reward and Reward2 to unlock
 * a weapon or refresh the coin label. Starting a game loads the current map scene and moves the
 * state to PROGRESS, after which all clicks are ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class StoreFps1 : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the live instance, so other scripts and OnClick reach this menu through the
	/// class rather than a scene lookup.
	/// </summary>
	public static StoreFps1 storeScript;
	/// <summary>
	/// Scene name, overwritten by loadScene with "map" plus the current map index.
	/// </summary>
	public static string LScene="map";
	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;
	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	/// <summary>
	/// Highlight markers indexed by tab: 0 level, 1 weapon, 2 shop, 3 rank, 4 settings, as passed
	/// by the Show* methods.
	/// </summary>
	public Transform[] selectedTab;
	public UILabel coins;
	/// <summary>
	/// One entry per map; entry i stands for map index i+1, and its parent holds the "lock COIN"
	/// price badge.
	/// </summary>
	public Transform[] maps;


	/// <summary>
	/// Mode highlights: 0 competitive, 1 bomb, 2 hostage, as chosen in ShowMode.
	/// </summary>
	public Transform[] selectModes;
	public Transform[] modes;

	public UISprite mapSprite;
	public UILabel wpName;
	public UISprite weapon;
	public UILabel power;
	public UILabel frate;
	public UILabel price;
	public GameObject buyBtn;
	public GameObject watchBtn;
	public GameObject buyClipBtn;
	public UILabel clipPrice;
	public GameObject equipBtn;
	public GameObject equip;
	public UILabel clips;
	
	/// <summary>
	/// Weapon list rows; row i shows weapon i and needs "Name", "Price/Price", "Sprite" and "lock"
	/// children.
	/// </summary>
	public Transform[] wpList;
	private float wpScaleX;
	private float wpScaleY;

	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	public UISlider sensitivity;
	public UILabel sensitivityValue;
	public UILabel defense;
	public UILabel input;
	public UILabel[] levelModes;
	public UILabel[] customModes;
	public UILabel[] hostageModes;

	public GameObject wVFreeCoinsBtn;

	public GameObject m4a1Obj;
	public GameObject m249Obj;
	public GameObject allGunsObj;

	public GameObject giftObj;

	void Awake ()
	{
		// Ratio of the displayed weapon sprite's size to the "1AK47" atlas sprite's own size, per
		// axis.
		wpScaleX=weapon.localSize.x/weapon.atlas.GetSprite("1AK47").width;
		wpScaleY=weapon.localSize.y/weapon.atlas.GetSprite("1AK47").height;

		// Assigned in Awake so it is set before any Start that reads StoreFps1.storeScript.
		storeScript=this;
	}
	
	
	void Start ()
	{
		// Picks one still-locked gun for the try-gun offer; -1 means all eight guns are unlocked,
		// so the gift button is hidden.
		tryGun=ShowRandomGun();
		
		if(tryGun==-1){
			giftObj.SetActive(false);
		}
	}

	void Update()
	{
	
	}

	public void updateStoreFps1(){
		coins.text=""+PlayerRManager.player.coins;
	}

	void StartGameDelay()
	{
		// Hostage rescue shows the level info panel instead of loading at once; every other mode
		// loads the scene whose build index is the current map index and then shows the progress
		// slider.
		switch(GameR.modeManager.curMode)
		{
			default:
			{
				Application.LoadLevel(GameR.mapManager.curMapIndex);
				ShowProgressUI();
			}
			break;
			case GameMode.HostageRescue:
			{
				LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
			}
			break;
		}
	}

	private int curWp;

	public Transform level;
	public Transform lr;
	public Transform gangsterAndAiSet;
	public UILabel modeDesc;

	private int curPage;

	public UILabel eCount;
	public UISlider eAiSlider;
	public UISlider slider;
	
	public void OnClick(){
		// Once a game is loading, PROGRESS blocks every menu button.
		if(GameR.gameState==GameState.PROGRESS){
			return;
		}

		// Cleared by buttons that play their own sound, so the generic click sound at the end is
		// skipped for them.
		bool bButtonClick=true;

		// All buttons share this handler; the clicked object's name selects the case, so renaming
		// a button in the scene changes what it does.
		string goName=UIButton.current.gameObject.name;

		switch(goName){
			case "TryGun":
			{
				TryGun.tryGunScript.Show(true,(GUNS)tryGun);
				break;
			}
			case "GetFreeCoin":
			{
				// Reward is the callback for a finished ad; it only redraws the coin label.
				AdsManager.ShowRewardAds(Reward,-1);
				break;
			}
			case"Task":{
				break;
			}
			case "Game1":{
				GameManager.OpenDownload("com.example.shootsniper");
				break;
			}
			case "ACBtn":{
				int maxWin=0;
				// Reads the competitive, bomb and hostage values for five map slots and keeps the
				// largest, counting competitive wins at 30%, e.g. 10 wins count as 3.
				for(int i=0;i<5;i++){
					// Loads that map's competitive record so CWin on the next line belongs to map
					// i+1.
					PlayerRManager.player.getCTJ(i+1);

					if(maxWin<(int)(PlayerRManager.player.CWin*0.3f)){
						maxWin=(int)(PlayerRManager.player.CWin*0.3f);
					}

					int BreakBombLevel=GameR.modeManager.getBombBreakModeLevel(i);
					if(maxWin<BreakBombLevel){
						maxWin=BreakBombLevel;
					}

					int HostageRescueLevel=GameR.modeManager.getHostageRescueModeLevel(i);
					if(maxWin<HostageRescueLevel){
						maxWin=HostageRescueLevel;
					}
				}
				GameManager.ShowAchievementsRequested();
				break;
			}
			case"DHModeBtn":{
				break;
			}
			case "ExitBtn":
				{
					HideAll();
					MenuFps1.menuScript.ShowMenu();
				} break;
			case "weaponBtn":
				{
					ShowWp();
				}
				break;
			case "ShopBtn":
				{
					ShowShop();
				}
				break;
			case "LevelBtn":
				{
					ShowLevel(false);
				}
				break;
			case "SettingBtn":
				{
					ShowSetting();
				}
				break;
			case "rankBtn":
				{
					ShowRank();
				}
				break;
			case "CoinsBtn":
				{
					ShowShop();
				}
				break;
			case "FreeCoinsBtn":
				{
					AdsManager.ShowRewardAds(Reward,-1);
				}
				break;
			case "WVFreeCoinsBtn":
				{
					AdsManager.ShowRewardAds(Reward,-1);
				}
				break;
			case "PlayBtn":
				{
					if(GameR.gameState!=GameState.LEVEL){
						// Play outside the level panel just opens it; a game starts only from the
						// LEVEL state.
						storeScript.ShowLevel(false);
						return;
					}
					StartGameDelay();
				}
				break;
			case "mission01":
				{
					// Maps 1 and 2 need no purchase; selecting a map redraws the level panel for
					// it.
					GameR.mapManager.SetCurMapIndex(1);
					ShowLevel(false);
				}
				break;
			case "mission02":
				{
					GameR.mapManager.SetCurMapIndex(2);
					ShowLevel(false);
				}
				break;
			case "mission03":
				{
					// Unlock flags are read with a 0-based index, so map 3's flag is at 2; a
					// locked map is bought for its price, and a positive Shop.Buy result marks it
					// active and selects it.
					MapR map=GameR.mapManager.GetMapByIndex(2);
					if(map.active){
						GameR.mapManager.SetCurMapIndex(3);
						ShowLevel(false);
					}else{
						// A zero or negative result leaves both the map and the current selection
						// unchanged.
						int bought=Shop.Buy(1,map.price);
						if(bought>0){
							GameR.mapManager.SetCurMapIndex(3);
							map.setActive(true);
							ShowLevel(false);
						}
					}
				}
				break;
			case "mission04":
				{
					MapR map=GameR.mapManager.GetMapByIndex(3);
					if(map.active){
						GameR.mapManager.SetCurMapIndex(4);
						ShowLevel(false);
					}else{
						int bought=Shop.Buy(1,map.price);
						if(bought>0){
							GameR.mapManager.SetCurMapIndex(4);
							map.setActive(true);
							ShowLevel(false);
						}
					}
				}
				break;
			case "mission05":
				{
					MapR map=GameR.mapManager.GetMapByIndex(4);
					if(map.active){
						GameR.mapManager.SetCurMapIndex(5);
						ShowLevel(false);
					}else{
						int bought=Shop.Buy(1,map.price);
						if(bought>0){
							GameR.mapManager.SetCurMapIndex(5);
							map.setActive(true);
							ShowLevel(false);
						}
					}
				}
				break;
			case "PreBtn":
				{
					// Stops at page 0, so level numbers never drop below 1.
					if(curPage<=0){
						return;
					}
					curPage--;
					ShowLevel(false);
				}
				break;
			case "NextBtn":
				{
					curPage++;
					ShowLevel(false);
				}
				break;
			case "BuyBtn":
				{
					// Buying plays the buy-bullet sound itself, so the click sound is skipped.
					bButtonClick=false;
					GameSoundResR.gameSoundRes.PlayBuyBullet();
					// The product id is the lower-case enum name of the selected gun; Pay runs
					// when the purchase completes.
					GameManager.OpenPay(((GUNS)curWp+"").ToLower(),Pay,true);
				}
				break;
			case "Watch":
				{
					// Reward2 counts one watched ad toward unlocking the selected gun.
					AdsManager.ShowRewardAds(Reward2,0);
				}
				break;
			case "BuyClipBtn":
				{
					WeaponR wp=GameR.weaponManager.GetWeapon(curWp);

					// Clips can only be bought for a gun that is already unlocked.
					if(wp.active==false){
						ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
						return;
					}
					// Asks for five clips at the gun's clip price and adds whatever count is
					// returned, matching the "5 x clip price" label from ShowWp.
					int bought=Shop.Buy(5,wp.getClipPrice());
					if(bought>0)
					{
						wp.setClips(wp.clips+bought);
						ShowWp();
						GameSoundResR.gameSoundRes.PlayBuyBullet();
					}

				}
				break;
			case "EquipBtn":
				{
					bButtonClick=false;
					GameSoundResR.gameSoundRes.PlayEquip();
					GameR.weaponManager.EquipGun(curWp);
					ShowWp();
				}
				break;
			case "Upgrade":
				{
					// The typed amount is bought at a unit price of 1 and the count returned is
					// added to defense; zero or negative input does nothing.
					int gold=int.Parse(input.text);
					if(gold>0){
						int bought=Shop.Buy(gold,1);
						if(bought>0)
						{
							PlayerRManager.player.setDefense(PlayerRManager.player.defense+bought);
							ShowSetting();
						}
							
					}
				}
				break;
			case "02BreakBombBtn":
				{
					GameR.modeManager.setCurMode(GameMode.BreakBomb);
					ShowLevel(false);
				}
				break;
			case "03RescueHostageBtn":
				{
					GameR.modeManager.setCurMode(GameMode.HostageRescue);
					ShowLevel(false);
				}
				break;
			case "01CompetitiveBtn":
				{
					GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
					ShowLevel(false);
				}
				break;
			case "Add":
				{
					// Enemy count for competitive mode, shared through GangsterQModeManager and
					// shown immediately.
					GangsterQModeManager.eCount++;
					eCount.text=""+GangsterQModeManager.eCount;
				}
				break;
			case "Reduce":
				{
					// Keeps the enemy count at 2 or more.
					if(GangsterQModeManager.eCount<=2){
						return;
					}
					GangsterQModeManager.eCount--;
					eCount.text=""+GangsterQModeManager.eCount;
				}
				break;
			case "Map1Mode1":
			{
				// The parent object must be named "Map" followed by a number N; board N takes map N's
				// score, whose level is stored at N-1. Numbers outside 1..4 submit no score but still
				// open the leaderboards.
				switch(int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty))){
					case 1:
						{
							GameManager.submitScore("LEADERBOARD_ID_BOMB_MAP1",GameR.modeManager.getBombBreakModeLevel(0));
						}
						break;
					case 2:
						{
							GameManager.submitScore("LEADERBOARD_ID_BOMB_MAP2",GameR.modeManager.getBombBreakModeLevel(1));
						}
						break;
					case 3:
						{
							GameManager.submitScore("LEADERBOARD_ID_BOMB_MAP3",GameR.modeManager.getBombBreakModeLevel(2));
						}
						break;
					case 4:
						{
							GameManager.submitScore("LEADERBOARD_ID_BOMB_MAP4",GameR.modeManager.getBombBreakModeLevel(3));
						}
						break;
				}
				GameManager.ShowLeaderboardsRequested();
			}
			break;
			case "Map1Mode2":
			{
				int map=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
				// CWin is read right after getCTJ(map), so this call has to come first; a map
				// number outside 1..4 submits nothing but still opens the leaderboards.
				PlayerRManager.player.getCTJ(map);
				switch(map){
					case 1:
						{
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP1",PlayerRManager.player.CWin);
						}
						break;
					case 2:
						{
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP2",PlayerRManager.player.CWin);
						}
						break;
					case 3:
						{
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP3",PlayerRManager.player.CWin);
						}
						break;
					case 4:
						{
							GameManager.submitScore("LEADERBOARD_ID_COMPETITIVE_MAP4",PlayerRManager.player.CWin);
						}
						break;
				}
				GameManager.ShowLeaderboardsRequested();
			}
			break;
			case "Map1Mode3":
			{
				switch(int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty))){
					case 1:
						{
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP1",GameR.modeManager.getHostageRescueModeLevel(0));
						}
						break;
					case 2:
						{
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP2",GameR.modeManager.getHostageRescueModeLevel(1));
						}
						break;
					case 3:
						{
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP3",GameR.modeManager.getHostageRescueModeLevel(2));
						}
						break;
					case 4:
						{
							GameManager.submitScore("LEADERBOARD_ID_HOSTAGE_MAP4",GameR.modeManager.getHostageRescueModeLevel(3));
						}
						break;
				}
				GameManager.ShowLeaderboardsRequested();
			}
			break;
			
			default:{

				if(goName.StartsWith("Level")){

					// Level buttons are numbered 1..9 on every page, so the page offset gives the
					// real level, e.g. "Level3" on page 1 is 3+9 = 12.
					int levelIndex=int.Parse(goName.Replace("Level",string.Empty))+levelCount*curPage;
					Debug.Log("level:"+levelIndex);
					int mapLevel=1;
					switch(GameR.modeManager.curMode){
						case GameMode.BreakBomb:
						{
							// curMapIndex is 1-based while per-map progress is stored 0-based,
							// hence the -1; competitive mode keeps mapLevel at 1.
							mapLevel=GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
						}
						break;
						case GameMode.HostageRescue:
						{
							mapLevel=GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
						}
						break;
						case GameMode.CompetitiveMode:
						{
						}
						break;
					}
					// Only levels up to the highest unlocked one can be picked; a locked level is
					// ignored apart from the click sound.
					if(levelIndex<=mapLevel){

						switch(GameR.modeManager.curMode)
						{
							case GameMode.BreakBomb:
							{
								BreakBombModeManager.curSelectLevel=levelIndex;
							}
							break;
							case GameMode.HostageRescue:
							{
								HostageRescueModeManager.curSelectLevel=levelIndex;
							}
							break;
							case GameMode.CompetitiveMode:
							{
							}
							break;
						}


						// true keeps the level just stored in the mode manager instead of
						// resetting to the highest unlocked one.
						ShowLevel(true);

					}
				}else 
				if(goName.StartsWith("WeaponW"))
				{
					// Weapon rows are named from 1, weapons are indexed from 0, e.g. "WeaponW3"
					// selects weapon 2.
					curWp=int.Parse(goName.Replace("WeaponW",string.Empty))-1;
					ShowWp();
				}
				
			} break;
		}


		if(bButtonClick)
		{
			GameSoundResR.gameSoundRes.ButtonClick();
		}

	}


	public void ShowSelectedTab(int tabIndex)
	{
		// Shows only the marker at tabIndex; an index out of range hides them all.
		for(int i=0;i<selectedTab.Length;i++)
		{
			if(i==tabIndex)
			{
				selectedTab[i].gameObject.SetActive(true);
			}else{
				selectedTab[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowWp()
	{
		// Each Show* method sets the state and the full set of panel flags itself, so they can be
		// called in any order.
		GameR.gameState=GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(true);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		MapFps1.mapScript.HideMap();

		ShowSelectedTab(1);

		WeaponR weaponR=GameR.weaponManager.GetWeapon(curWp);

		wpName.text=""+weaponR.name;
		weapon.spriteName=weaponR.spriteName;
		power.text=""+weaponR.attackPower;
		frate.text=""+weaponR.FRATES;
		clips.text=""+weaponR.clips;

		// All eight weapon models are hidden first so that only the case below leaves one visible;
		// M4A1 uses the child named "m16".
		weapon.transform.parent.transform.Find("ak47").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("mp5").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("groza").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("m16").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("awp").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("m249").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("blt").gameObject.SetActive(false);
		weapon.transform.parent.transform.Find("deagle").gameObject.SetActive(false);
		switch((GUNS)curWp){
			case GUNS.AK47:
				weapon.transform.parent.transform.Find("ak47").gameObject.SetActive(true);
			break;
			case GUNS.MP5:
				weapon.transform.parent.transform.Find("mp5").gameObject.SetActive(true);
			break;
			case GUNS.Groza:
				weapon.transform.parent.transform.Find("groza").gameObject.SetActive(true);
			break;
			case GUNS.M4A1:
				weapon.transform.parent.transform.Find("m16").gameObject.SetActive(true);
			break;
			case GUNS.AWP:
				weapon.transform.parent.transform.Find("awp").gameObject.SetActive(true);
				break;
			case GUNS.M249:
				weapon.transform.parent.transform.Find("m249").gameObject.SetActive(true);
				break;
			case GUNS.BLT:
				weapon.transform.parent.transform.Find("blt").gameObject.SetActive(true);
			break;
			case GUNS.Deagle:
				weapon.transform.parent.transform.Find("deagle").gameObject.SetActive(true);
			break;
		}
		
	

		// An owned gun shows clip buying and either the equipped mark or the equip button; a
		// locked one shows the remaining ad count and the pay price instead.
		if(weaponR.active){
			buyBtn.gameObject.SetActive(false);
			price.gameObject.SetActive(false);
			buyClipBtn.SetActive(true);
			
			clipPrice.text=""+5*weaponR.clipPrice;

			if(GameR.weaponManager.CheckCurGunEquipped(curWp)){
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}else{
				equip.SetActive(false);
				equipBtn.SetActive(true);
				
			}
			watchBtn.SetActive(false);
		}else{
			watchBtn.SetActive(true);
			buyClipBtn.SetActive(false);
			buyBtn.SetActive(true);
			// Remaining ads = required minus already watched, e.g. 3 required and 1 watched shows
			// 2.
			watchBtn.transform.Find("Label").GetComponent<UILabel>().text=string.Format(StringLc.WatchVideo,weaponR.watchAds-weaponR.WatchedAds);
			buyBtn.transform.Find("Price").GetComponent<UILabel>().text=string.Format(StringLc.NowPrice,weaponR.payPrice);
			
			equip.SetActive(false);
			equipBtn.SetActive(false);
		}
		// Redraws every list row from weapon i; the local wpName here shadows the field, so the
		// detail label set above keeps the selected gun's name.
		for(int i=0;i<wpList.Length;i++)
		{
			weaponR=GameR.weaponManager.GetWeapon(i);
			UILabel wpName=wpList[i].Find("Name").GetComponent<UILabel>();
			wpName.text=weaponR.name;
			Transform wpPrice=wpList[i].Find("Price");
			UILabel wpLabel=wpPrice.Find("Price").GetComponent<UILabel>();

			if(weaponR.active){
				wpPrice.gameObject.SetActive(false);
			}else{
				// Only locked guns show a price badge.
				wpLabel.text=""+weaponR.price;
				wpPrice.gameObject.SetActive(true);
			}
				
			UISprite wpSprite=wpList[i].Find("Sprite").GetComponent<UISprite>();
			Transform dark=wpList[i].Find("lock");
			// The "lock" child is turned on only for the row of the selected weapon.
			if(curWp==i){
				dark.gameObject.SetActive(true);
			}else{
				dark.gameObject.SetActive(false);
			}
		}

		coins.text=""+PlayerRManager.player.coins;
	}

	public void ShowRank()
	{
		// Ranking uses the same WEAPON state as the weapon panel.
		GameR.gameState=GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(true);

		MapFps1.mapScript.HideMap();
		ShowSelectedTab(3);

		// Four maps per column; getCTJ(i+1) loads map i+1's record before CWin is read, while the
		// mode levels take the 0-based i.
		for(int i=0;i<4;i++){
			levelModes[i].text=""+GameR.modeManager.getBombBreakModeLevel(i);
			hostageModes[i].text=""+GameR.modeManager.getHostageRescueModeLevel(i);

			PlayerRManager.player.getCTJ(i+1);
			customModes[i].text=""+PlayerRManager.player.CWin;
		}
	}

	public void ShowShop()
	{
		// SHOP2 is the state for this panel.
		GameR.gameState=GameState.SHOP2;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(true);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		MapFps1.mapScript.HideMap();
		ShowSelectedTab(2);
		coins.text=""+PlayerRManager.player.coins;
	}

	void ShowSelectedMode(int modeIndex)
	{
		for(int i=0;i<selectModes.Length;i++)
		{
			if(i==modeIndex)
			{
				selectModes[i].gameObject.SetActive(true);
			}else{
				selectModes[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowMode(){

		// Sets the mode highlight and the hint text; a mode other than these three leaves both
		// untouched.
		if(GameR.modeManager.curMode==GameMode.BreakBomb){
			ShowSelectedMode(1);
			modeDesc.text="CHOOSE LEVEL";
		}else if(GameR.modeManager.curMode==GameMode.HostageRescue){
			modeDesc.text="CHOOSE LEVEL";
			ShowSelectedMode(2);
		}else if(GameR.modeManager.curMode == GameMode.CompetitiveMode){
			modeDesc.text="SET COUNT AND AI";
			ShowSelectedMode(0);
		}
	}

	/// <summary>
	/// Opens the store frame with every inner panel hidden and leaves gameState and the tab markers
	/// as they are.
	/// </summary>
	public void ShowStoreOnly(){
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
	}

	/// <summary>
	/// bSelectedLevel false resets the highlighted level to the highest unlocked one; true keeps
	/// the level already chosen in the mode manager.
	/// </summary>
	public void ShowLevel(bool bSelectedLevel){
		// These three objects are only hidden here, never shown, so they keep whatever state they
		// had in bomb mode.
		if(GameR.modeManager.curMode!=GameMode.BreakBomb){

			m4a1Obj.SetActive(false);
			m249Obj.SetActive(false);
			allGunsObj.SetActive(false);
		}
		ShowMode();

		GameR.gameState=GameState.LEVEL;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(true);
		rankFps1.SetActive(false);

		MapFps1.mapScript.HideMap();
		ShowSelectedTab(0);

		for(int i=0;i<maps.Length;i++)
		{
			// Only the current map's entry is shown as active; locked maps show their price on the
			// "lock COIN" badge.
			if(GameR.mapManager.curMapIndex==i+1)
			{
				maps[i].gameObject.SetActive(true);
			}else{
				maps[i].gameObject.SetActive(false);
			}

			MapR map=GameR.mapManager.GetMapByIndex(i);
			Transform lockCoin=maps[i].parent.Find("lock COIN");
			if(map.active){
				lockCoin.gameObject.SetActive(false);
			}else{
				lockCoin.gameObject.SetActive(true);
				lockCoin.Find("Result").GetComponent<UILabel>().text=""+map.price;
			}
		}
		
		// Bomb and hostage modes use the paged level grid, competitive mode the enemy-count and AI
		// controls instead.
		switch(GameR.modeManager.curMode)
		{
			case GameMode.BreakBomb:
			case GameMode.HostageRescue:
			{
				gangsterAndAiSet.gameObject.SetActive(false);
				lr.gameObject.SetActive(true);
				level.gameObject.SetActive(true);
			}
			break;
			case GameMode.CompetitiveMode:
			{
				gangsterAndAiSet.gameObject.SetActive(true);
				level.gameObject.SetActive(false);
				lr.gameObject.SetActive(false);
			}
			break;
		}

		switch(GameR.modeManager.curMode)
		{
			case GameMode.BreakBomb:
			case GameMode.HostageRescue:
			{
				ShowMapsInfo(bSelectedLevel);
			}
			break;
			case GameMode.CompetitiveMode:
			{
				ShowAiAndECount();
			}
			break;
		}

		coins.text=""+PlayerRManager.player.coins;
	}

	/// <summary>
	/// Fills the nine level buttons of curPage: number = page*9 + i + 1, e.g. page 2 shows levels
	/// 19 to 27.
	/// </summary>
	void ShowMapsInfo(bool bSelectedLevel)
	{

		for(int i=0;i<levelCount;i++){
			
			int number=curPage*levelCount+i+1;

			
			UILabel numLabel=level.Find("Level"+(i+1)).Find("Num1").GetComponent<UILabel>();
			numLabel.text=""+number;
			
			UISprite backGroundSprite=level.Find("Level"+(i+1)).Find("Background").GetComponent<UISprite>();
			Transform star1=level.Find("Level"+(i+1)).Find("Stars1");
			Transform star2=level.Find("Level"+(i+1)).Find("Stars2");
			Transform star3=level.Find("Level"+(i+1)).Find("Stars3");
			
			int mapLevel=1;
			// The same progress is looked up on each pass; competitive mode leaves it at 1.
			switch(GameR.modeManager.curMode)
			{
				case GameMode.BreakBomb:
				{
					mapLevel=GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
				}
				break;
				case GameMode.HostageRescue:
				{
					mapLevel=GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
				}
				break;
				case GameMode.CompetitiveMode:
				{
				}
				break;
			}

			Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:"+mapLevel);
			
			// Unlocked levels get a green background and 0 to 3 stars from the mode manager for
			// this map and 1-based level; other star counts leave the stars as they were.
			if(mapLevel>=number){
				Color color;
				color.a=219.0f/255;
				color.r=56.0f/255;
				color.g=1.0f;
				color.b=56.0f/255;
				backGroundSprite.color=color;
				
				switch(GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,number))
				{
					case 0:
					{
						star1.gameObject.SetActive(false);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
					}
					break;
					case 1:
					{
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
					}
					break;
					case 2:
					{
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(false);
					}
					break;
					case 3:
					{
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(true);
					}
					break;
				}
			}else
			{
				Color color;
				color.a=219.0f/255;
				color.r=56.0f/255;
				color.g=56.0f/255;
				color.b=56.0f/255;
				backGroundSprite.color=color;
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				
				Debug.Log("LevelLock");
			}
			
		
			// Without a chosen level, the highest unlocked level becomes the selection and is
			// written back to the mode's manager; with one, the selection is read back from that
			// manager.
			if(!bSelectedLevel){
				this.curSelectLevel=mapLevel;
				switch(GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:{
						BreakBombModeManager.curSelectLevel=this.curSelectLevel;
					}
					break;
					case GameMode.HostageRescue:{
						HostageRescueModeManager.curSelectLevel=this.curSelectLevel;
					}
					break;
					case GameMode.CompetitiveMode:{
					}
					break;
				}
				
			}else{
				switch(GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:{
						this.curSelectLevel=BreakBombModeManager.curSelectLevel;
					}
					break;
					case GameMode.HostageRescue:{
						this.curSelectLevel=HostageRescueModeManager.curSelectLevel;
					}
					break;
					case GameMode.CompetitiveMode:{
					}
					break;
				}
				
			}
			
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:"+curSelectLevel);
			
			// The selected level's background turns amber, overriding the green set above.
			if(curSelectLevel==number){
				Color color;
				color.a=219.0f/255;
				color.r=255.0f/255;
				color.g=191.0f/255;
				color.b=0.0f/255;
				backGroundSprite.color=color;
			}
		}
	}


	public void ShowSetting(){
		GameR.gameState=GameState.SETTING;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		MapFps1.mapScript.HideMap();
		// The slider stores value*0.5 - 0.1, the inverse of SensitivityChange, e.g. a sensitivity
		// of 1.0 sits at 0.4.
		sensitivity.value=GameR.sensitivityValue*0.5f-0.1f;
		sensitivityValue.text="Adjust Sensitivity:"+GameR.sensitivityValue;
		defense.text="Defense:"+PlayerRManager.player.defense;

		smoothSpeedSlider.value=GameR.smoothSpeed*0.5f-0.1f;
		smoothSpeedLabel.text="Smooth Speed:"+GameR.smoothSpeed;
		// The settings panel is activated last, after its slider and labels are filled.
		setFps1.SetActive(true);
		ShowSelectedTab(4);
	}

	public void SensitivityChange()
	{
		// Slider 0..1 maps to 0.2..2.2, e.g. 0.4 gives (0.4+0.1)*2 = 1.0.
		GameR.sensitivityValue=(sensitivity.value+0.1f)*2;
		sensitivityValue.text="Adjust Sensitivity:"+GameR.sensitivityValue.ToString("0.00");
	}

	public void SmoothSpeedChange()
	{
		// Same mapping as sensitivity: slider 0..1 gives a smooth speed of 0.2..2.2.
		GameR.smoothSpeed=(smoothSpeedSlider.value+0.1f)*2;
		smoothSpeedLabel.text="Smooth Speed:"+GameR.smoothSpeed.ToString("0.00");
	}
	
	/// <summary>
	/// Closes the store frame and every panel before control goes back to the main menu.
	/// </summary>
	void HideAll()
	{
		storeFps1.SetActive(false);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		MapFps1.mapScript.HideMap();
	}
	
	public void AiSliderChange()
	{
		// Slider 0..1 becomes an AI value of 0..100, truncated, e.g. 0.456 gives 45.
		GangsterQModeManager.ai=(int)(eAiSlider.value*100);
	}
	

	public void ShowAiAndECount()
	{
		eCount.text=""+GangsterQModeManager.eCount;
		// Inverse of AiSliderChange, so the slider reopens where it was left.
		eAiSlider.value=GangsterQModeManager.ai/100.0f;
	}




	/// <summary>
	/// Starts loading the scene named "map" plus the current map index, e.g. "map3", holding
	/// activation until CompleteSlider allows it.
	/// </summary>
	IEnumerator loadScene()
	{
		LScene="map"+GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		GameR.async =Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation=false;
		yield return  GameR.async;
	}
	
	void OnGUI()
	{
		
	}
	
	public void CompleteSlider()
	{
		// Lets the load started by loadScene switch scenes once it is ready.
		GameR.async.allowSceneActivation=true;
	}
	
	
	public void ShowProgressUI()
	{
		// Pushes the menu's sensitivity and smooth speed through GameR's setters before play, then
		// enters PROGRESS, which locks OnClick.
		GameR.SetSensitivityValue(GameR.sensitivityValue);
		GameR.SetSmoothSpeed(GameR.smoothSpeed);
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}


	static private Dictionary<string,int> cd;

	/// <summary>
	/// Ad callback for free coins; it redraws the coin label.
	/// </summary>
	private void Reward()
	{
		updateStoreFps1();
	}

	public void Reward2()
	{
		// Counts one more watched ad for the selected gun; once the count reaches the required
		// number the gun is unlocked.
		WeaponR weaponR=GameR.weaponManager.GetWeapon(curWp);

		weaponR.WatchedAds++;

		if(weaponR.WatchedAds>=weaponR.watchAds){
			weaponR.setActive(true,false);
			// The gun is equipped and made the current one only when scene 0 is active; the panel
			// is redrawn in either case.
			if(SceneManager.GetActiveScene().buildIndex == 0){
				GameR.weaponManager.EquipGun(curWp);
				PlayerRManager.player.setCurSelectedGun(curWp);
			}
			ShowWp();
			ShowMessage.msg.showMsg("Unlock "+((GUNS)curWp)+" Success.");
		}else{
			ShowWp();
		}
	}

	public void Pay()
	{
		// Purchase callback from OpenPay; it unlocks the gun still selected in curWp and equips it
		// only in scene 0.
		WeaponR weaponR=GameR.weaponManager.GetWeapon(curWp);
		weaponR.setActive(true,false);
		if(SceneManager.GetActiveScene().buildIndex == 0){
			GameR.weaponManager.EquipGun(curWp);
			PlayerRManager.player.setCurSelectedGun(curWp);
		}
				ShowWp();
				ShowMessage.msg.showMsg("Unlock "+((GUNS)curWp)+" Success.");
	}
	
	public int ShowRandomGun()
	{
		// Rebuilt on every call from the unlock flags of weapons 0..7.
		lockedGuns.Clear();

		for(int i=0;i<8;i++){
			if(!GameR.weaponManager.GetWeapon(i).active){
				lockedGuns.Add(i);
				
			}
		}

		int selected=-1;

		if(lockedGuns.Count>0){
			// Random.Range with int arguments excludes the upper bound, so the index stays within
			// 0..lockedGuns.Count-1 and every locked gun has an equal chance.
			selected=(int)lockedGuns[UnityEngine.Random.Range(0,lockedGuns.Count)];
		}


		
		return selected;
	}

	/// <summary>
	/// Holds boxed int indices of locked weapons, cast back to int when one is picked.
	/// </summary>
	private ArrayList lockedGuns=new ArrayList();
	/// <summary>
	/// Index of the gun offered by the try-gun button, or -1 when no gun is locked.
	/// </summary>
	private int tryGun;
	/// <summary>
	/// Highlighted level number, 1-based, kept in step with the mode manager by ShowMapsInfo.
	/// </summary>
	private int curSelectLevel=1;
	/// <summary>
	/// Level buttons per page; OnClick and ShowMapsInfo both use it to turn page and slot into a
	/// level number.
	/// </summary>
	private int levelCount=9;
}
