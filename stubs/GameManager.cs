// Stand-in for the platform services (app store, sharing, leaderboards, billing): each call writes what it would open. Billing answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager
{
	// Only a test's own call sets this; billing is unpaid otherwise.
	public static bool paid;
	public static Dictionary<string,int> boards=new Dictionary<string,int>();

	public static void RateGame(){ Debug.Log("store: rate page"); }

	public static void ShareOther(){ Debug.Log("share: share sheet"); }

	public static void OpenDownload(string package){ Debug.Log("store: page of "+package); }

	public static void submitScore(string board,int score)
	{
		if(!boards.ContainsKey(board)||boards[board]<score) boards[board]=score;
		Debug.Log("leaderboard: "+board+" "+score);
	}

	public static void ShowLeaderboardsRequested()
	{
		foreach(KeyValuePair<string,int> board in boards) Debug.Log("board "+board.Key+": "+board.Value);
	}

	public static void ShowAchievementsRequested(){ Debug.Log("achievements shown"); }

	public static void OpenPay(string sku,Action onPaid,bool consume)
	{
		Debug.Log("billing: "+sku+(paid?" paid":" unpaid"));
		if(paid) onPaid();
	}
}
