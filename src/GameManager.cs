using UnityEngine;

// The game's half; the platform services are the other half, in stubs/.
public partial class GameManager
{
	// Set by whoever ends a round.
	public bool bWin;
	// Set when a round starts, by PlayUI.Start.
	public bool bStartedGame;
	public int ydCount;

	public void AddYDCount()
	{
		ydCount++;
	}

	public static void BackMenu(System.Action action)
	{
		action();
	}
}
