/*
 * Checks the pause screen from inside a loaded map: the constructor runs after SceneTest has reset
 * everything, so each test starts playing the default mode on the default map. Pausing stops time
 * and shows the settings panel after a delay; the tests then move its sliders, resume, exit to the
 * menu or take free coins. The slider figures fit value = slider × 2 + 0.2, so 0.4 gives 1, 0.65
 * gives 1.5 and 0.9 gives 2.
 */
using UnityEngine;
using Xunit;

// The pause screen: PauseUI, one test a job.
public class PauseTests:SceneTest
{
	public PauseTests()
	{
		PlayMap();
	}

	[Fact]
	public void Pause_ShowsTheSavedSettingsAndStopsTime()
	{
		GameR.SetSensitivityValue(1.5f);
		Run("click PauseBtn");
		Assert.Equal(GameState.PAUSE,GameR.gameState);
		Assert.True(Any("QPause/Pause").activeSelf);
		Assert.False(Any("PauseObj").activeSelf);
		// The settings panel is still hidden right after the click and appears only after 1.3
		// seconds of frames.
		Run("wait 1.3");
		Assert.True(Any("PauseObj").activeSelf);
		Assert.Equal(0.65f,Any("PauseObj/Sensitivity").GetComponent<UISlider>().value,3);
		Assert.Equal(0.4f,Any("PauseObj/SmoothSpeed").GetComponent<UISlider>().value,3);
		Assert.Equal("1.5",Label("PauseObj/SensitivityValue"));
		Assert.Equal(0f,Time.timeScale);
		Assert.Contains("ad: banner shown",Output);
	}

	[Fact]
	public void PauseSettings_SlidersChangeTheValues()
	{
		Run("click PauseBtn","wait 1.3","slide Sensitivity 0.9","slide SmoothSpeed 0.4");
		Assert.Equal(2f,GameR.sensitivityValue,3);
		// After a slider moves, the label shows two decimals, where the saved 1.5 had been shown
		// as "1.5".
		Assert.Equal("2.00",Label("PauseObj/SensitivityValue"));
		Assert.Equal(1f,GameR.smoothSpeed,3);
		Assert.Equal("1.00",Label("PauseObj/SmoothSpeedLabel"));
	}

	[Fact]
	public void Resume_RunsTimeSavesTheSettingsAndShowsTheHud()
	{
		Run("click PauseBtn","wait 1.3","slide Sensitivity 0.9","click Resume");
		Assert.Equal(1f,Time.timeScale);
		// Resuming writes the new sensitivity to PlayerPrefs as a float under sensitivityValue.
		Assert.Equal(2f,PlayerPrefs.GetFloat("sensitivityValue"),3);
		Assert.False(Any("QPause").activeSelf);
		Assert.True(Any("Play").activeSelf);
		Assert.Equal(GameState.PLAY,GameR.gameState);
	}

	[Fact]
	public void Exit_LoadsTheMenuWhichThenTakesClicks()
	{
		Run("click PauseBtn","wait 1.3","click Exit");
		Assert.Equal(GameState.PROGRESS,GameR.gameState);
		Assert.True(Any("UI Root/Progress").activeSelf);
		Assert.Equal(1,GameR.gameManager.ydCount);
		// While the menu loads, the state is PROGRESS and Resume does nothing, so QPause stays up;
		// once the menu is current it takes clicks again.
		Run("click Resume");
		Assert.True(Any("QPause").activeSelf);
		Run("wait 1");
		Assert.Equal(0,Application.loadedLevel);
		Assert.Equal(GameState.MENU,GameR.gameState);
		Run("click weaponBtn");
		Assert.Equal(GameState.WEAPON,GameR.gameState);
	}

	[Fact]
	public void FreeCoins_AddTheVideosCoins()
	{
		// The pause screen's free-coin button adds 200 to the starting 1000.
		Run("click PauseBtn","wait 1.3","click PauseObj/GetFreeCoin");
		Assert.Equal(1200,PlayerRManager.player.coins);
	}
}
