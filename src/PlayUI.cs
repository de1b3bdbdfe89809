using UnityEngine;

// The map scene's HUD; its pause button calls PauseUI.ShowQPause.
public class PlayUI : MonoBehaviour
{
	public static PlayUI playUIScript;
	// The gun the scene recommends for a trial; NULL for none.
	public GUNS recoGun=GUNS.NULL;
	public GameObject play;
	public GameObject radar;

	void Awake()
	{
		playUIScript=this;
	}

	void Start()
	{
		GameR.gameManager.bStartedGame=true;
		ShowPlay(true);
	}

	public void ShowPlay(bool show)
	{
		play.SetActive(show);
		if(show){
			GameR.SetGameState(GameState.PLAY);
		}
	}

	public void ShowRadar(bool show)
	{
		radar.SetActive(show);
	}
}
