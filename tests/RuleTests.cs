/*
 * Checks single rules that the screen tests depend on, each through a case the screen tests never
 * reach. Round picks a mode, loads the map, ends the round with the given over command and then
 * waits 1.6 seconds so that the result screen's delayed parts are in place before any checks.
 * Several tests set saved progress, stars, play counts or wear first and then read back what one
 * or two rounds change.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on: each a branch or error path that no job test takes.
public class RuleTests:SceneTest
{
	static void Round(GameMode mode,string over)
	{
		GameR.modeManager.setCurMode(mode);
		PlayMap();
		Run(over);
		Run("wait 1.6");
	}

	[Fact]
	public void ShopBuy_TakesTheCoinsOnlyWhenTheyCoverTheCount()
	{
		// Buy returns the count bought: 3 at 100 takes 300 of the 1000, 7 at 100 takes the
		// remaining 700, and 1 at 1 with no coins left buys and charges nothing.
		Assert.Equal(3,Shop.Buy(3,100));
		Assert.Equal(700,PlayerRManager.player.coins);
		Assert.Equal(7,Shop.Buy(7,100));
		Assert.Equal(0,PlayerRManager.player.coins);
		Assert.Equal(0,Shop.Buy(1,1));
		Assert.Equal(0,PlayerRManager.player.coins);
	}

	/// <summary>
	/// The third and fourth numbers set the stars: 8 and 10 give three, 7 and 10 give two, 5 and 10
	/// give one, and 0 and 0 give three.
	/// </summary>
	[Theory]
	[InlineData(GameMode.HostageRescue,"over win 1 0 8 10 0",3)]
	[InlineData(GameMode.HostageRescue,"over win 1 0 7 10 0",2)]
	[InlineData(GameMode.BreakBomb,"over win 1 0 5 10 0",1)]
	[InlineData(GameMode.BreakBomb,"over win 1 0 0 0 0",3)]
	public void Stars_FollowTheAccuracyBands(GameMode mode,string over,int stars)
	{
		Round(mode,over);
		Assert.Equal(stars,GameR.modeManager.getStars(mode,0,1));
	}

	[Fact]
	public void Stars_AWorseReplayKeepsTheBest()
	{
		// With three stars saved, a round that earns fewer by the bands leaves the record at
		// three.
		GameR.modeManager.setStars(GameMode.BreakBomb,0,1,3);
		Round(GameMode.BreakBomb,"over win 1 0 1 10 0");
		Assert.Equal(3,GameR.modeManager.getStars(GameMode.BreakBomb,0,1));
	}

	[Fact]
	public void Unlocking_OnlyWinningTheHighestReachedLevelUnlocksTheNext()
	{
		// With level 3 reached, winning the chosen level 2 leaves it at 3; NextLevelBtn then
		// starts level 3, and winning that raises it to 4.
		GameR.modeManager.setBombBreakModeLevel(0,3);
		Run("click LevelBtn");
		Run("click Level2");
		Round(GameMode.BreakBomb,"over win 1 0 1 1 0");
		Assert.Equal(3,GameR.modeManager.getBombBreakModeLevel(0));
		Run("click NextLevelBtn");
		Run("wait 0.1");
		Run("over win 1 0 1 1 0");
		Assert.Equal(4,GameR.modeManager.getBombBreakModeLevel(0));
	}

	/// <summary>
	/// Rows give the earlier play count, whether the player rated once already, and the result.
	/// Only four earlier plays with a win and one earlier rating show the prompt, and each showing
	/// adds one to rateCount.
	/// </summary>
	[Theory]
	[InlineData(1,0,"lose",false)]
	[InlineData(2,0,"win",false)]
	[InlineData(4,1,"win",true)]
	[InlineData(4,0,"win",false)]
	public void RatePrompt_OnlyOnTheSecondOrFifthPlayAfterAWin(int playsBefore,int rated,string result,bool shown)
	{
		OverUI.playCount=playsBefore;
		if(rated==1) PlayerRManager.player.AddRateCount();
		Round(GameMode.BreakBomb,"over "+result+" 1 0 1 1 0");
		Assert.Equal(shown,Any("Rate").activeSelf);
		Assert.Equal(rated+(shown?1:0),PlayerRManager.player.rateCount);
	}

	[Fact]
	public void Wear_APieceIsUsedUpWhenItsDamageReachesZero()
	{
		// Armor with count 2 and damage 2: one lost round leaves count 2 and damage 1, a second
		// leaves count 1 and damage 0. Gloves start at zero and stay there.
		PropR armor=GameR.propManager.getCurSelectedArmor();
		armor.setCount(2,false);
		armor.setDamage(2,false);
		Round(GameMode.BreakBomb,"over lose 0 0 0 1 0");
		Assert.Equal((2,1),(armor.getCount(),armor.getDamage()));
		Run("click RestartBtn");
		Run("wait 0.1");
		Run("over lose 0 0 0 1 0");
		Assert.Equal((1,0),(armor.getCount(),armor.getDamage()));
		Assert.Equal((0,0),(GameR.propManager.getCurSelectedGloves().getCount(),GameR.propManager.getCurSelectedGloves().getDamage()));
	}

	[Fact]
	public void Loading_FillsAtNinetyPercentAndSwitchesOnlyAfterCompleteSlider()
	{
		// The slider reads 0.6, then 1 one step later while activation is still off; activation
		// switches on a step after the bar is full, and the menu scene, build index 0, loads a
		// step after that.
		Round(GameMode.BreakBomb,"over lose 0 0 0 1 0");
		Run("click MenuBtn");
		UISlider progress=Any("UI Root/Progress").GetComponent<UISlider>();
		Run("wait 0.2");
		Assert.Equal(0.6f,progress.value,3);
		Run("wait 0.1");
		Assert.Equal(1f,progress.value);
		Assert.False(GameR.async.allowSceneActivation);
		Assert.NotEqual(0,Application.loadedLevel);
		Run("wait 0.1");
		Assert.True(GameR.async.allowSceneActivation);
		Assert.NotEqual(0,Application.loadedLevel);
		Run("wait 0.1");
		Assert.Equal(0,Application.loadedLevel);
	}
}
