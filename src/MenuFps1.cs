using UnityEngine;

public class MenuFps1 : MonoBehaviour
{
	public static MenuFps1 menuScript;
	public GameObject menu;

	void Awake()
	{
		menuScript=this;
	}

	// The menu scene starts with the menu, which ends the PROGRESS that a load left behind.
	void Start()
	{
		ShowMenu();
	}

	public void ShowMenu()
	{
		menu.SetActive(true);
		GameR.SetGameState(GameState.MENU);
	}
}
