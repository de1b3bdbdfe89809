/*
 * Clicks through the menu's store starting from the fresh menu scene and checks which panels,
 * marks and labels become active, how coins, guns, maps, modes and levels change, and what reaches
 * the captured output. Several tests build a new WeaponManager, MapManager or PlayerR after an
 * action to show that the change was saved and not only held in the shared managers. Clicks made
 * during PROGRESS are expected to be ignored. The starting coins are 1000, so each price can be
 * read from the drop.
 */
using UnityEngine;
using Xunit;

// The menu's store: StoreFps1.OnClick, one test a job.
public class StoreTests:SceneTest
{
	/// <summary>
	/// A tab must leave exactly one of these five panels active.
	/// </summary>
	static readonly string[] panels={"Weapons","Shop","Setting","Maps","Rank"};

	[Fact]
	public void Tabs_ShowTheirPanelAndMarkAlone()
	{
		// Each row gives the button, the panel it opens, the index of the only Tab mark left
		// active and the resulting state; CoinsBtn shares the Shop panel with ShopBtn, and rankBtn
		// sets the WEAPON state.
		var tabs=new (string button,string panel,int mark,GameState state)[]{
			("weaponBtn","Weapons",1,GameState.WEAPON),("ShopBtn","Shop",2,GameState.SHOP2),("CoinsBtn","Shop",2,GameState.SHOP2),
			("LevelBtn","Maps",0,GameState.LEVEL),("SettingBtn","Setting",4,GameState.SETTING),("rankBtn","Rank",3,GameState.WEAPON)};
		foreach(var tab in tabs){
			Run("click "+tab.button);
			foreach(string panel in panels) Assert.Equal(panel==tab.panel,Any(panel).activeSelf);
			for(int i=0;i<5;i++) Assert.Equal(i==tab.mark,Any("Tab"+i).activeSelf);
			Assert.Equal(tab.state,GameR.gameState);
		}
		Run("click ExitBtn");
		Assert.False(Any("Store").activeSelf);
		Assert.True(Any("Menu").activeSelf);
		Assert.Equal(GameState.MENU,GameR.gameState);
	}

	[Fact]
	public void BrowseGuns_ShowsTheGunAndTheButtonsThatFit()
	{
		// WeaponW1 is the AK47, not owned at the start, so it offers the paid BuyBtn and shows
		// neither the clip nor the equip button.
		Run("click weaponBtn","click WeaponW1");
		Assert.Equal(("AK47","40","10","5"),(Label("WpName"),Label("Power"),Label("FRate"),Label("Clips")));
		Assert.True(Any("ak47").activeSelf);
		Assert.False(Any("m16").activeSelf);
		Assert.True(Any("BuyBtn").activeSelf);
		Assert.Equal("Now $0.99",Label("BuyBtn/Price"));
		Assert.False(Any("BuyClipBtn").activeSelf);
		Assert.False(Any("EquipBtn").activeSelf);
		Assert.Equal("2000",Label("WeaponW1/Price/Price"));
		Assert.True(Any("WeaponW1/lock").activeSelf);

		// Switching to the owned M4A1 hides its price tag while AK47's stays, and the lock moves
		// from WeaponW1 to WeaponW4, so it follows the slot being viewed.
		Run("click WeaponW4");
		Assert.Equal("M4A1",Label("WpName"));
		Assert.True(Any("m16").activeSelf);
		Assert.False(Any("ak47").activeSelf);
		Assert.False(Any("BuyBtn").activeSelf);
		Assert.True(Any("BuyClipBtn").activeSelf);
		Assert.Equal("50",Label("ClipPrice"));
		Assert.True(Any("Equip").activeSelf);
		Assert.False(Any("WeaponW4/Price").activeSelf);
		Assert.True(Any("WeaponW1/Price").activeSelf);
		Assert.False(Any("WeaponW1/lock").activeSelf);
		Assert.True(Any("WeaponW4/lock").activeSelf);
	}

	[Fact]
	public void Equip_SelectsAnOwnedGun()
	{
		// setActive(true,false) makes AK47 owned beforehand; the fresh PlayerR checked below still
		// reads AK47 as the main gun, so equipping is saved.
		GameR.weaponManager.GetWeapon((int)GUNS.AK47).setActive(true,false);
		Run("click weaponBtn","click WeaponW1");
		Assert.True(Any("EquipBtn").activeSelf);
		Run("click EquipBtn");
		Assert.Equal((int)GUNS.AK47,Player.curSelectedMainGun);
		Assert.Equal((int)GUNS.AK47,new PlayerR().curSelectedMainGun);
		Assert.True(Any("Equip").activeSelf);
		Assert.False(Any("EquipBtn").activeSelf);
	}

	[Fact]
	public void BuyClips_TakesFiveClipsPriceOnlyForAnOwnedGunAndEnoughCoins()
	{
		// One click costs the shown 50 and adds 5 clips: coins go from 1000 to 950 and clips from
		// 5 to 10. At 40 coins the next click changes nothing.
		Run("click weaponBtn","click WeaponW4","click BuyClipBtn");
		Assert.Equal(950,Player.coins);
		Assert.Equal("10",Label("Clips"));

		Player.setCoins(40);
		Run("click BuyClipBtn");
		Assert.Equal(40,Player.coins);
		Assert.Equal(10,GameR.weaponManager.GetWeapon((int)GUNS.M4A1).clips);

		Run("click WeaponW1");
		// The AK47's clip button is hidden because the gun is not owned, so OnClick is sent
		// directly; it shows cantBuyBullet and leaves the clips at 5.
		Any("BuyClipBtn").SendMessage("OnClick");
		Assert.Equal(GameStringR.cantBuyBullet,Label("Message"));
		Assert.Equal(5,GameR.weaponManager.GetWeapon((int)GUNS.AK47).clips);
	}

	[Fact]
	public void BuyGun_UnlocksAndEquipsOnlyOncePaid()
	{
		// Without GameManager.paid, the billing output reports unpaid and the AK47 stays locked;
		// once paid is set, a fresh WeaponManager sees it active, so the unlock is saved.
		Run("click weaponBtn","click WeaponW1","click BuyBtn");
		Assert.False(GameR.weaponManager.GetWeapon((int)GUNS.AK47).active);
		Assert.Contains("billing: ak47 unpaid",Output);

		GameManager.paid=true;
		Run("click BuyBtn");
		Assert.True(new WeaponManager().GetWeapon((int)GUNS.AK47).active);
		Assert.Equal((int)GUNS.AK47,Player.curSelectedMainGun);
		Assert.Equal("Unlock AK47 Success.",Label("Message"));
		Assert.True(Any("Equip").activeSelf);
	}

	[Fact]
	public void Watch_UnlocksWhenTheCountReachesWatchAds()
	{
		// The MP5 takes two watched ads: the first only sets WatchedAds to 1, the second unlocks
		// and equips it.
		Run("click weaponBtn","click WeaponW2","click Watch");
		WeaponR mp5=GameR.weaponManager.GetWeapon((int)GUNS.MP5);
		Assert.Equal(1,mp5.WatchedAds);
		Assert.False(mp5.active);
		Run("click Watch");
		Assert.True(mp5.active);
		Assert.Equal((int)GUNS.MP5,Player.curSelectedMainGun);
		Assert.Equal("Unlock MP5 Success.",Label("Message"));
		Assert.False(Any("BuyBtn").activeSelf);
		Assert.True(Any("Equip").activeSelf);
	}

	[Fact]
	public void FreeCoins_AddTheVideosCoinsAndShowTheSum()
	{
		// The menu's free-coin button adds 200, the shop's FreeCoinsBtn brings the label to 1400,
		// and WVFreeCoinsBtn adds 200 more.
		Run("click GetFreeCoin");
		Assert.Equal(1200,Player.coins);
		Run("click ShopBtn","click FreeCoinsBtn");
		Assert.Equal("1400",Label("Coins"));
		Run("click WVFreeCoinsBtn");
		Assert.Equal(1600,Player.coins);
		Assert.Equal("1600",Label("Coins"));
	}

	[Fact]
	public void Maps_OpenOnesAreChosenAndLockedOnesBoughtOnce()
	{
		// mission02 is open and only needs choosing; mission03 is locked and buying it takes the
		// whole 1000 coins. The fresh MapManager's index 2 is map 3, so curMapIndex counts from 1.
		Run("click LevelBtn","click mission02");
		Assert.Equal(2,GameR.mapManager.curMapIndex);
		Assert.True(Any("mission02/Selected").activeSelf);
		Assert.False(Any("mission01/Selected").activeSelf);
		Assert.Equal("2000",Label("mission04/lock COIN/Result"));

		Run("click mission03");
		Assert.Equal(3,GameR.mapManager.curMapIndex);
		Assert.Equal(0,Player.coins);
		Assert.True(new MapManager().GetMapByIndex(2).active);
		Assert.False(Any("mission03/lock COIN").activeSelf);

		// At 2000 coins mission04 cannot be bought with nothing left, so the choice stays on map
		// 3; choosing the bought mission03 again charges nothing.
		Run("click mission04");
		Assert.Equal(3,GameR.mapManager.curMapIndex);
		Assert.False(GameR.mapManager.GetMapByIndex(3).active);

		Run("click mission02","click mission03");
		Assert.Equal(3,GameR.mapManager.curMapIndex);
		Assert.Equal(0,Player.coins);
	}

	[Fact]
	public void Modes_SetTheModeAndShowItsLevelScreen()
	{
		// Hostage and bomb modes show the Levels grid, while competitive shows GangsterAndAi with
		// the count 5 set by SceneTest. Only the current mode's button keeps its Selected mark.
		Run("click LevelBtn","click 03RescueHostageBtn");
		Assert.Equal(GameMode.HostageRescue,GameR.modeManager.curMode);
		Assert.True(Any("Levels").activeSelf);
		Assert.False(Any("GangsterAndAi").activeSelf);
		Assert.True(Any("03RescueHostageBtn/Selected").activeSelf);

		Run("click 01CompetitiveBtn");
		Assert.Equal(GameMode.CompetitiveMode,GameR.modeManager.curMode);
		Assert.Equal("SET COUNT AND AI",Label("ModeDesc"));
		Assert.True(Any("GangsterAndAi").activeSelf);
		Assert.False(Any("Levels").activeSelf);
		Assert.Equal("5",Label("ECount"));
		Assert.False(Any("03RescueHostageBtn/Selected").activeSelf);

		Run("click 02BreakBombBtn");
		Assert.Equal(GameMode.BreakBomb,GameR.modeManager.curMode);
		Assert.Equal("CHOOSE LEVEL",Label("ModeDesc"));
		Assert.True(Any("Levels").activeSelf);
		Assert.True(Any("02BreakBombBtn/Selected").activeSelf);
	}

	static Color Background(int slot)
	{
		// The tint of a grid slot's background sprite, with slots numbered from 1.
		return Any("Level"+slot+"/Background").GetComponent<UISprite>().color;
	}

	[Fact]
	public void Levels_ChooseReachedOnesAndPageOn()
	{
		// The expected tints: amber for the selected level, green for a reached one that is not
		// selected, grey for one beyond the reached level.
		Color amber=new Color(1,191f/255,0,219f/255), green=new Color(56f/255,1,56f/255,219f/255), grey=new Color(56f/255,56f/255,56f/255,219f/255);
		GameR.modeManager.setBombBreakModeLevel(0,3);
		GameR.modeManager.setStars(GameMode.BreakBomb,0,2,2);
		Run("click LevelBtn");
		Assert.Equal(3,BreakBombModeManager.curSelectLevel);
		Assert.Equal(amber,Background(3));

		Run("click Level2");
		Assert.Equal(2,BreakBombModeManager.curSelectLevel);
		Assert.Equal(amber,Background(2));
		Assert.Equal(green,Background(3));
		Assert.Equal(grey,Background(4));
		Assert.True(Any("Level2/Stars2").activeSelf);
		Assert.False(Any("Level2/Stars3").activeSelf);

		// Level 5 lies beyond the reached level 3, so clicking it keeps level 2 selected.
		Run("click Level5");
		Assert.Equal(2,BreakBombModeManager.curSelectLevel);

		// PreBtn on the first page leaves level 1 in the first slot; NextBtn pages on to level 10,
		// beyond reach, so slot 1 turns grey and the slot shows no stars.
		Run("click PreBtn");
		Assert.Equal("1",Label("Level1/Num1"));
		Run("click NextBtn");
		Assert.Equal("10",Label("Level1/Num1"));
		Assert.Equal(grey,Background(1));
		Assert.False(Any("Level2/Stars1").activeSelf);
	}

	[Fact]
	public void CompetitiveSetup_CountNeverBelowTwoAndAiFromSlider()
	{
		// Add raises 5 to 6; five Reduce clicks would reach 1 but stop at 2. Slider 0.537 gives ai
		// 53, so 53.7 is cut rather than rounded.
		Run("click LevelBtn","click 01CompetitiveBtn","click Add");
		Assert.Equal("6",Label("ECount"));
		Run("click Reduce","click Reduce","click Reduce","click Reduce","click Reduce");
		Assert.Equal(2,GangsterQModeManager.eCount);
		Assert.Equal("2",Label("ECount"));
		Run("slide AI 0.537");
		Assert.Equal(53,GangsterQModeManager.ai);
	}

	[Fact]
	public void Play_LoadsTheChosenMapAndIgnoresClicksMeanwhile()
	{
		// The first PlayBtn only opens the level screen; the second starts loading map 2, and the
		// weaponBtn click during PROGRESS leaves the Weapons panel hidden.
		Run("click PlayBtn");
		Assert.Equal(GameState.LEVEL,GameR.gameState);
		Run("click mission02","click PlayBtn");
		Assert.Equal(GameState.PROGRESS,GameR.gameState);
		Assert.True(Any("Store/Progress").activeSelf);
		Run("click weaponBtn");
		Assert.False(Any("Weapons").activeSelf);
		Run("wait 0.1");
		Assert.Equal(2,Application.loadedLevel);
		Assert.Equal(GameState.PLAY,GameR.gameState);
	}

	[Fact]
	public void PlayHostage_ShowsTheLevelInfoWhoseStartLoadsTheMap()
	{
		// In hostage mode, PlayBtn stops at LevelInfo with the menu still loaded; StartBtn then
		// loads the default map as build index 1.
		Run("click LevelBtn","click 03RescueHostageBtn","click PlayBtn");
		Assert.True(Any("LevelInfo").activeSelf);
		Assert.Equal(0,Application.loadedLevel);
		Run("click StartBtn");
		Assert.Equal(GameState.PROGRESS,GameR.gameState);
		Run("wait 0.1");
		Assert.Equal(1,Application.loadedLevel);
	}

	[Fact]
	public void Settings_SlidersSetTheValuesAndUpgradeSpendsGold()
	{
		// The label shows the raw 1 until a slider moves, then two decimals. Typing 300 and
		// upgrading sets defense to 300 and takes 300 of the 1000 coins.
		Run("click SettingBtn");
		Assert.Equal("Adjust Sensitivity:1",Label("Setting/SensitivityValue"));
		Run("slide Sensitivity 0.4");
		Assert.Equal("Adjust Sensitivity:1.00",Label("Setting/SensitivityValue"));
		Run("slide SmoothSpeed 0.9");
		Assert.Equal(2f,GameR.smoothSpeed,3);
		Assert.Equal("Smooth Speed:2.00",Label("Setting/SmoothSpeedLabel"));

		Run("type Input 300","click Upgrade");
		Assert.Equal(300,Player.defense);
		Assert.Equal(700,Player.coins);
		Assert.Equal("Defense:300",Label("Defense"));
	}

	[Fact]
	public void Ranks_ShowEachMapsLevelsAndSubmitToItsBoard()
	{
		// Map1 shows the bomb level of map index 0 and Map2 the hostage level of index 1. After
		// SetCurMapIndex(3), the two setCTJ calls show as 2 under Map3 and 0 under Map1.
		GameR.modeManager.setBombBreakModeLevel(0,4);
		GameR.modeManager.setHostageRescueModeLevel(1,2);
		GameR.mapManager.SetCurMapIndex(3);
		Player.setCTJ(true,5,1);
		Player.setCTJ(true,5,1);
		Run("click rankBtn");
		Assert.Equal("4",Label("Map1/Level"));
		Assert.Equal("2",Label("Map2/Hostage"));
		Assert.Equal("2",Label("Map3/Competitive"));
		Assert.Equal("0",Label("Map1/Competitive"));

		// Each board takes its own map's score, whatever map is chosen.
		Run("click Map1/Map1Mode1","click Map3/Map1Mode2","click Map2/Map1Mode3");
		// Each map's buttons are named Map1Mode1 to Map1Mode3 whatever the map: the parent picks
		// the map, and the mode number picks bomb, competitive or hostage.
		Assert.Equal(4,GameManager.boards["LEADERBOARD_ID_BOMB_MAP1"]);
		Assert.Equal(2,GameManager.boards["LEADERBOARD_ID_COMPETITIVE_MAP3"]);
		Assert.Equal(2,GameManager.boards["LEADERBOARD_ID_HOSTAGE_MAP2"]);
		Assert.Contains("board LEADERBOARD_ID_HOSTAGE_MAP2",Output);
	}

	[Fact]
	public void Achievements_AreShown()
	{
		Run("click ACBtn");
		Assert.Contains("achievements shown",Output);
	}

	[Fact]
	public void TrialGift_OffersALockedGunAndTryingEquipsIt()
	{
		// The offered gun is read back from the GunName label and must be locked; trying it stores
		// M4A1, the gun held before, in preMainGun.
		Run("click TryGun");
		Assert.True(Any("TryGunUI").activeSelf);
		GUNS offered=System.Enum.Parse<GUNS>(Label("GunName"));
		Assert.False(GameR.weaponManager.GetWeapon((int)offered).active);
		Run("click TryBtn");
		Assert.Equal((int)offered,Player.curSelectedMainGun);
		Assert.Equal(GUNS.M4A1,TryGun.preMainGun);
		Assert.False(Any("TryGunUI").activeSelf);

		// With weapons 0 to 7 all owned, running Example.Start again leaves the TryGun button
		// hidden.
		for(int i=0;i<8;i++) GameR.weaponManager.GetWeapon(i).setActive(true,false);
		Example.Start();
		Assert.False(Any("TryGun").activeSelf);
	}

	[Fact]
	public void AnotherGame_OpensItsStorePage()
	{
		// The Game1 button on the menu opens a store page, which shows in the captured output.
		Run("click Game1");
		Assert.Contains("store: page of com.example.shootsniper",Output);
	}
}
