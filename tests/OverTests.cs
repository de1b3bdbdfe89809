/*
 * Ends rounds in each game mode and checks what the result screen shows and what it saves. Play
 * puts a mode on the shared mode manager before PlayMap loads the map, so each test starts inside
 * a level. An "over" command then finishes the round, and "wait" steps run frames so the screen's
 * delayed parts, such as the button row and the stars, have time to appear. Button clicks
 * afterwards check where restart, next level, menu, rank and the service buttons lead.
 */
using UnityEngine;
using Xunit;

// The result screen: OverUI, one test a job and one for each mode's branch of ShowGameOver.
public class OverTests:SceneTest
{
	static void Play(GameMode mode)
	{
		GameR.modeManager.setCurMode(mode);
		PlayMap();
	}

	/// <summary>
	/// Each star must be active exactly when count passes its place, so Stars(2) needs Star1 and
	/// Star2 on and Star3 off.
	/// </summary>
	static bool Stars(int count)
	{
		return Any("Star1").activeSelf==count>0&&Any("Star2").activeSelf==count>1&&Any("Star3").activeSelf==count>2;
	}

	[Fact]
	public void BombWin_ShowsTheResultSavesStarsUnlocksAndPutsBackATriedGun()
	{
		// A trial gun is taken before play; the later check that M4A1 is the main gun again shows
		// that the win hands back the gun held beforehand.
		Run("click TryGun","click TryBtn");
		Play(GameMode.BreakBomb);
		Run("wait 2.5","over win 10 3 8 10 100");
		Assert.Equal("YOU WIN!",Label("QOver/Result"));
		Assert.Equal(Color.green,Any("QOver/Result").GetComponent<UILabel>().color);
		// Kills, HeadShots and Reward repeat the first, second and last numbers of the over
		// command.
		Assert.Equal(("10","3","2","100","L1"),(Label("Kills"),Label("HeadShots"),Label("QOver/Time"),Label("Reward"),Label("LevelObj/Level")));
		// 1100 is the starting 1000 coins plus the reward of 100.
		Assert.Equal(1100,PlayerRManager.player.coins);
		// Winning level 1 raises the reached bomb level on map index 0 to 2 and moves the
		// selection on to level 2.
		Assert.Equal(2,GameR.modeManager.getBombBreakModeLevel(0));
		Assert.Equal(3,GameR.modeManager.getStars(GameMode.BreakBomb,0,1));
		Assert.Equal(2,BreakBombModeManager.curSelectLevel);
		Assert.Equal((int)GUNS.M4A1,PlayerRManager.player.curSelectedMainGun);
		Assert.True(Any("bottom/NextLevelBtn").activeInHierarchy);
		// The button row is still hidden right after the result and appears after 1.6 more seconds
		// of frames, by which time the full-screen ad has been written to the captured output.
		Assert.False(Any("btns").activeSelf);
		Run("wait 1.6");
		Assert.True(Any("btns").activeSelf);
		Assert.Contains("ad: full-screen ad",Output);
		// The stars are checked only after more frames have run; three stars here match the 8 and
		// 10 band rows in RuleTests.
		Run("wait 2.5");
		Assert.True(Stars(3));
	}

	[Fact]
	public void HostageLose_ShowsYouFailWithNoNextLevel()
	{
		Play(GameMode.HostageRescue);
		// Even a loss pays the last number, so 20 is added to the starting 1000, while the reached
		// hostage level stays at 1.
		Run("over lose 2 1 3 10 20");
		Assert.Equal("YOU FAIL",Label("QOver/Result"));
		Assert.Equal(Color.gray,Any("QOver/Result").GetComponent<UILabel>().color);
		Assert.Equal("L1",Label("LevelObj/Level"));
		Assert.False(Any("bottom").activeSelf);
		Assert.False(Any("StarBg").activeSelf);
		Assert.Equal(1,GameR.modeManager.getHostageRescueModeLevel(0));
		Assert.Equal(1020,PlayerRManager.player.coins);
	}

	[Fact]
	public void CompetitiveWin_CountsTheWinWithNoLevel()
	{
		Play(GameMode.CompetitiveMode);
		Run("over win 5 2 6 10 50","wait 5");
		Assert.False(Any("LevelObj").activeSelf);
		Assert.False(Any("bottom").activeSelf);
		Assert.Equal("50",Label("Reward"));
		// CWin is read only after this getCTJ(1) call, and the test expects it to show the one win
		// then.
		PlayerRManager.player.getCTJ(1);
		Assert.Equal(1,PlayerRManager.player.CWin);
		Assert.Equal(5,PlayerPrefs.GetInt("killCount"));
		Assert.True(Stars(2));
	}

	[Fact]
	public void ZombieWin_AdvancesTheZombieLevelAndRestartReplaysIt()
	{
		Play(GameMode.ZombieMode);
		Run("over win 7 0 5 10 30","wait 5");
		// Zombie mode writes its level as "L:1", where bomb mode shows "L1".
		Assert.Equal("L:1",Label("LevelObj/Level"));
		Assert.Equal(2,GameR.modeManager.zombieModeLevel);
		Assert.Equal(2,ZombieQModeManager.curSelectLevel);
		Assert.Equal(1,GameR.modeManager.getStars(GameMode.ZombieMode,0,1));
		Assert.True(Stars(1));
		// Restart sets the selection back to the level just played, 1, although the win had
		// already moved it to 2.
		Run("click RestartBtn");
		Assert.Equal(1,ZombieQModeManager.curSelectLevel);
	}

	[Fact]
	public void EliteTimeUp_ShowsTimeUpAndCountsTheKills()
	{
		Play(GameMode.EliteMode);
		// Elite mode counts kills under the ETJ1Kills key instead of killCount, and its reward of
		// 10 takes the coins to 1010.
		Run("over timeup 4 1 2 10 10");
		Assert.Equal("TIME UP",Label("QOver/Result"));
		Assert.Equal(Color.red,Any("QOver/Result").GetComponent<UILabel>().color);
		Assert.False(Any("LevelObj").activeSelf);
		Assert.Equal(4,PlayerPrefs.GetInt("ETJ1Kills"));
		Assert.Equal(1010,PlayerRManager.player.coins);
	}

	[Fact]
	public void Restart_ReplaysTheLevelThenOffersTheTrialGunOnEvenPlays()
	{
		Play(GameMode.BreakBomb);
		// The first restart follows a win and goes straight back into level 1, leaving the result
		// screen hidden and the state PLAY.
		Run("over win 1 0 1 1 0","wait 1.6","click RestartBtn");
		Assert.Equal(1,BreakBombModeManager.curSelectLevel);
		Run("wait 0.1");
		Assert.False(Any("QOver").activeSelf);
		Assert.Equal(GameState.PLAY,GameR.gameState);

		// On the second play, restarting after a loss opens the trial-gun offer instead; trying
		// the AWP equips it and still replays level 1.
		Run("over lose 0 0 0 1 0","wait 1.6","click RestartBtn");
		Assert.True(Any("TryGunUI").activeSelf);
		Assert.Equal("AWP",Label("GunName"));
		Run("click TryBtn","wait 0.1");
		Assert.Equal((int)GUNS.AWP,PlayerRManager.player.curSelectedMainGun);
		Assert.False(Any("QOver").activeSelf);
		Assert.Equal(1,BreakBombModeManager.curSelectLevel);
	}

	[Fact]
	public void NextLevel_LoadsTheNextLevel()
	{
		Play(GameMode.BreakBomb);
		Run("over win 1 0 1 1 0","wait 1.6","click NextLevelBtn","wait 0.1");
		Assert.False(Any("QOver").activeSelf);
		Assert.Equal(2,BreakBombModeManager.curSelectLevel);

		Run("over win 1 0 1 1 0","wait 1.6");
		// WatchVideoNext is triggered through SendMessage rather than a click, and the rewarded
		// video must reach the output before the scene moves on to level 3.
		Any("WatchVideoNext").SendMessage("OnClick");
		Assert.Contains("ad: rewarded video 1",Output);
		Run("wait 0.1");
		Assert.False(Any("QOver").activeSelf);
		Assert.Equal(3,BreakBombModeManager.curSelectLevel);
	}

	[Fact]
	public void Menu_GoesBackToTheMenuWithTheProgressBar()
	{
		Play(GameMode.BreakBomb);
		// The menu scene does not load at once: the root progress bar shows during PROGRESS, and
		// only a further second of frames makes build index 0 current.
		Run("over lose 0 0 0 1 0","wait 1.6","click MenuBtn");
		Assert.Equal(GameState.PROGRESS,GameR.gameState);
		Assert.True(Any("UI Root/Progress").activeSelf);
		Assert.Equal(2,GameR.gameManager.ydCount);
		Run("wait 1");
		Assert.Equal(0,Application.loadedLevel);
		Assert.Equal(GameState.MENU,GameR.gameState);
	}

	[Fact]
	public void Rank_SubmitsTheModesBoardForTheMapAndShowsTheBoards()
	{
		Play(GameMode.BreakBomb);
		// Bomb mode submits the reached level, 2 after winning level 1, to its map 1 board.
		Run("over win 1 0 1 1 0","wait 1.6","click RankBtn");
		Assert.Equal(2,GameManager.boards["LEADERBOARD_ID_BREAKBOMB_MAP1"]);
		Assert.Contains("board LEADERBOARD_ID_BREAKBOMB_MAP1: 2",Output);

		// The other modes submit their own score: the hostage level, the competitive wins.
		GameR.modeManager.setHostageRescueModeLevel(0,3);
		// A single setCTJ(true,0,0) call is what the competitive board later reports as 1.
		Player.setCTJ(true,0,0);
		GameR.modeManager.setCurMode(GameMode.HostageRescue);
		Run("click RankBtn");
		Assert.Equal(3,GameManager.boards["LEADERBOARD_ID_HOSTAGE_MAP1"]);
		GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
		Run("click RankBtn");
		Assert.Equal(1,GameManager.boards["LEADERBOARD_ID_COMPETITIVE_MAP1"]);
	}

	[Fact]
	public void RateShareGameAndFreeCoins_OpenTheirServices()
	{
		OverUI.playCount=1;
		Play(GameMode.BreakBomb);
		// The round's reward is 0, so the 1200 coins are the starting 1000 plus 200 from the
		// free-coin button.
		Run("over win 1 0 1 1 0","wait 1.6","click RateBtn","click ShareBtn","click btns/Game1","click btns/GetFreeCoin");
		Assert.Contains("store: rate page",Output);
		Assert.Contains("share: share sheet",Output);
		Assert.Contains("store: page of com.ixdanex.shootsniper",Output);
		Assert.Equal(1200,PlayerRManager.player.coins);
	}
}
