using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test starts from a clean saved state, fresh statics and the menu scene, as the example starts it.
public abstract class SceneTest:IDisposable
{
	readonly TextWriter console=Console.Out;
	readonly StringWriter output=new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale=1;
		GameR.gameState=GameState.MENU;
		GameR.sensitivityValue=GameR.smoothSpeed=1;
		GameR.gameManager=new GameManager();
		GameR.modeManager=new ModeManager();
		GameR.mapManager=new MapManager();
		GameR.weaponManager=new WeaponManager();
		GameR.propManager=new PropManager();
		PlayerRManager.player=new PlayerR();
		GameManager.paid=false;
		GameManager.boards.Clear();
		BreakBombModeManager.curSelectLevel=HostageRescueModeManager.curSelectLevel=ZombieQModeManager.curSelectLevel=1;
		GangsterQModeManager.eCount=5;
		GangsterQModeManager.ai=50;
		OverUI.playCount=0;
		TryGun.preMainGun=TryGun.preSubGun=GUNS.NULL;
		Example.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Output{ get{ return output.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach(string line in lines) Example.Run(line);
	}

	// The object at NAME or PARENT/NAME, active or not.
	protected static GameObject Any(string path)
	{
		GameObject found=Engine.objects.Find(go=>Example.Matches(go,path));
		Assert.NotNull(found);
		return found;
	}

	protected static string Label(string path)
	{
		return Any(path).GetComponent<UILabel>().text;
	}

	protected static PlayerR Player{ get{ return PlayerRManager.player; } }

	// Plays the chosen mode on the chosen map: Play opens the level screen, Play again (or the hostage level's start) loads the map.
	protected static void PlayMap()
	{
		Run("click PlayBtn","click PlayBtn");
		if(GameR.modeManager.curMode==GameMode.HostageRescue) Run("click StartBtn");
		Run("wait 0.1");
		Assert.NotEqual(0,Application.loadedLevel);
	}
}
