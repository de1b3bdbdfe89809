/*
 * Tracks the current mode and stores each map's progress in PlayerPrefs. The level reached
 * defaults to 1 and stars to 0.
 */
using UnityEngine;

// Maps are 0-based here; the levels reached start at 1.
public class ModeManager
{
	public GameMode curMode;
	public int zombieModeLevel=PlayerPrefs.GetInt("zombieModeLevel",1);

	public void setCurMode(GameMode mode)
	{
		curMode=mode;
	}

	public int getBombBreakModeLevel(int map)
	{
		return PlayerPrefs.GetInt("BombBreakModeLevel"+map,1);
	}

	public void setBombBreakModeLevel(int map,int level)
	{
		PlayerPrefs.SetInt("BombBreakModeLevel"+map,level);
	}

	public int getHostageRescueModeLevel(int map)
	{
		return PlayerPrefs.GetInt("HostageRescueModeLevel"+map,1);
	}

	public void setHostageRescueModeLevel(int map,int level)
	{
		PlayerPrefs.SetInt("HostageRescueModeLevel"+map,level);
	}

	public int getStars(GameMode mode,int map,int level)
	{
		// The mode's enum name is part of the key: HostageRescue, map 0, level 3 reads
		// "StarsHostageRescue0_3".
		return PlayerPrefs.GetInt("Stars"+mode+map+"_"+level,0);
	}

	public void setStars(GameMode mode,int map,int level,int stars)
	{
		PlayerPrefs.SetInt("Stars"+mode+map+"_"+level,stars);
	}

	public void SetZombieModeLevel(int level)
	{
		zombieModeLevel=level;
		PlayerPrefs.SetInt("zombieModeLevel",level);
	}
}
