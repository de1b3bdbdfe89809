using UnityEngine;

public class PlayerR
{
	public float blood=100f;
	public int coins=PlayerPrefs.GetInt("coins",1000);
	// This round's hits and shots, set by whoever ends the round.
	public int shoothited;
	public int shootCount;
	public int rateCount=PlayerPrefs.GetInt("rateCount",0);
	public int defense=PlayerPrefs.GetInt("defense",0);
	public int curSelectedMainGun=PlayerPrefs.GetInt("curSelectedMainGun",(int)GUNS.M4A1);
	public int curSelectedSubGun=PlayerPrefs.GetInt("curSelectedSubGun",(int)GUNS.Deagle);
	public int CWin;

	public void setCoins(int value)
	{
		coins=value;
		PlayerPrefs.SetInt("coins",value);
	}

	public void AddKillCount(int count)
	{
		PlayerPrefs.SetInt("killCount",PlayerPrefs.GetInt("killCount",0)+count);
	}

	public void AddRateCount()
	{
		rateCount++;
		PlayerPrefs.SetInt("rateCount",rateCount);
	}

	public void setDefense(int value)
	{
		defense=value;
		PlayerPrefs.SetInt("defense",value);
	}

	// Deagle is the only sub gun.
	public void setCurSelectedGun(int gun)
	{
		if(gun==(int)GUNS.Deagle){
			curSelectedSubGun=gun;
			PlayerPrefs.SetInt("curSelectedSubGun",gun);
		}else{
			curSelectedMainGun=gun;
			PlayerPrefs.SetInt("curSelectedMainGun",gun);
		}
	}

	// Loads the saved competitive wins of the 1-based map into CWin.
	public void getCTJ(int map)
	{
		CWin=PlayerPrefs.GetInt("CTJ"+map+"Win",0);
	}

	public void setCTJ(bool win,int kills,int headshots)
	{
		AddTJ("CTJ",win,kills,headshots);
	}

	public void setSTJ(bool win,int kills,int headshots)
	{
		AddTJ("STJ",win,kills,headshots);
	}

	public void setKTJ(bool win,int kills,int headshots)
	{
		AddTJ("KTJ",win,kills,headshots);
	}

	public void setETJ(bool win,int kills,int headshots)
	{
		AddTJ("ETJ",win,kills,headshots);
	}

	// Adds a win when won, and the kills and headshots, to the mode's stats of the current map.
	void AddTJ(string mode,bool win,int kills,int headshots)
	{
		string key=mode+GameR.mapManager.curMapIndex;
		if(win){
			PlayerPrefs.SetInt(key+"Win",PlayerPrefs.GetInt(key+"Win",0)+1);
		}
		PlayerPrefs.SetInt(key+"Kills",PlayerPrefs.GetInt(key+"Kills",0)+kills);
		PlayerPrefs.SetInt(key+"Headshots",PlayerPrefs.GetInt(key+"Headshots",0)+headshots);
	}
}
