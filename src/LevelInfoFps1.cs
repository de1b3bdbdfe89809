using UnityEngine;

// The hostage level's info, shown before the map loads.
public class LevelInfoFps1 : MonoBehaviour
{
	public static LevelInfoFps1 levelInfoFps1;
	public GameObject panel;

	void Awake()
	{
		levelInfoFps1=this;
	}

	public void ShowLevelInfo(bool show)
	{
		panel.SetActive(show);
	}

	// Loads the map as StoreFps1.StartGameDelay does for the other modes.
	public void StartBtn()
	{
		Application.LoadLevel(GameR.mapManager.curMapIndex);
		StoreFps1.storeScript.ShowProgressUI();
	}
}
