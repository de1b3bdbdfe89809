/*
 * Holds game-wide state as statics: the game state, two input settings and one instance of each
 * manager. The settings are read from PlayerPrefs, with 1.0 as the default, when the class is
 * first used. Their setters write both the field and PlayerPrefs, so a later run starts with the
 * saved value.
 */
using UnityEngine;

public class GameR
{
	public static GameState gameState;
	public static float sensitivityValue=PlayerPrefs.GetFloat("sensitivityValue",1.0f);
	public static float smoothSpeed=PlayerPrefs.GetFloat("smoothSpeed",1.0f);
	public static AsyncOperation async;

	public static GameManager gameManager=new GameManager();
	public static ModeManager modeManager=new ModeManager();
	public static MapManager mapManager=new MapManager();
	public static WeaponManager weaponManager=new WeaponManager();
	public static PropManager propManager=new PropManager();

	public static void SetGameState(GameState state)
	{
		gameState=state;
	}

	public static void SetSensitivityValue(float value)
	{
		sensitivityValue=value;
		PlayerPrefs.SetFloat("sensitivityValue",value);
	}

	public static void SetSmoothSpeed(float value)
	{
		smoothSpeed=value;
		PlayerPrefs.SetFloat("smoothSpeed",value);
	}
}
