using UnityEngine;

// The rate prompt; its rate button is the result screen's RateBtn.
public class PlayRateFps1 : MonoBehaviour
{
	public static PlayRateFps1 playRateScript;
	public GameObject panel;

	void Awake()
	{
		playRateScript=this;
	}

	public void ShowPlayRate()
	{
		panel.SetActive(true);
	}
}
