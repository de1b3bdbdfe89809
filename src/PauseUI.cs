/*
 * Shows the pause menu, freezes game time and lets the player tune look sensitivity and crosshair
 * speed on sliders. Resume restarts time and applies the values; Exit loads the menu scene in the
 * background and drives a progress slider until the scene may activate, in the same way as the
 * results screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//暂停页面
public class PauseUI : MonoBehaviour
{
	public GameObject qPause;
	

	GameState preState;
	
	public UISlider sensitivity;

	public UISlider smoothSpeedSlider;
	
	public UILabel sensitivityValue;
	

	public UILabel smoothSpeedLabel;

	public TweenScale ts;
	
	public GameObject pauseObj;
	public GameObject pause;
	
	public static PauseUI pauseUIScript;
	public UISlider slider;
	public static string LScene = "UI2";

	void Start () {
		pauseUIScript = this;
		qPause.SetActive(false);
	}
	
	
	void Update () {
	
	}
	
	public void ShowPauseDelay()
	{
		ts.ResetToBeginning();
		ts.PlayForward();

		// The sliders hold value*0.5-0.1, the inverse of the change callbacks; e.g. sensitivity
		// 1.0 shows as 0.4 and maps back to (0.4+0.1)*2 = 1.0.
		sensitivity.value =GameR.sensitivityValue*0.5f-0.1f;
		sensitivityValue.text = string.Empty+GameR.sensitivityValue;

		smoothSpeedSlider.value = GameR.smoothSpeed*0.5f-0.1f;

		smoothSpeedLabel.text = string.Empty+GameR.smoothSpeed;


		pauseObj.SetActive(true);
		pause.SetActive(false);

		slider.gameObject.SetActive(false);
		AdsManager.ShowBanner();

		// Time stops only here, after the 1.2 second Invoke from ShowQPause has fired, because
		// Invoke runs on scaled time and would never fire while it is zero.
		Time.timeScale = 0.0f;
	}

	public void ShowQPause()
	{
		preState = GameR.gameState;


		GameR.SetGameState(GameState.PAUSE);
		qPause.SetActive (true);


		pauseObj.SetActive(false);
		pause.SetActive(true);
		Invoke("ShowPauseDelayAd",1.2f);


	}

    void ShowPauseDelayAd()
    {
        ShowPauseDelay();
    }

	// 设置鼠标滑动灵敏度回调
	public void SensitivityChange()
	{
		GameR.sensitivityValue = (sensitivity.value+0.1f)*2.0f;
			
		sensitivityValue.text = GameR.sensitivityValue.ToString("0.00");
	}

	// 设置准星移动速度回调
	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value+0.1f)*2.0f;

		smoothSpeedLabel.text = GameR.smoothSpeed.ToString("0.00");
	}
	
	/// <summary>
	/// Clicks are dropped while a scene load is in progress.
	/// </summary>
	public void PauseBtnResponse()
	{
		if(GameR.gameState == GameState.PROGRESS)
		{
			return;
		}


		string btnName = BtnClick.btnname;


		if(btnName == "Resume")
		{
			AdsManager.HideBanner();

			Time.timeScale = 1.0f;
			qPause.SetActive (false);


			GameR.SetSensitivityValue(GameR.sensitivityValue);

			GameR.SetSmoothSpeed(GameR.smoothSpeed);


		
			PlayUI.playUIScript.ShowPlay(true);

		}
		
		else if(btnName == "Exit")
		{
			AdsManager.ShowBanner();
			StartCoroutine(loadScene());
	
			ShowProgressUI();
			// Time is restarted so the scaled-time Invoke of CompleteSlider can fire once loading
			// reaches 0.9.
			Time.timeScale = 1.0f;

			GameR.gameManager.AddYDCount();

		}

		else if (btnName == "GetFreeCoin")
		{
		    AdsManager.ShowRewardAds();
		}
	}

	IEnumerator loadScene()

	{
        GameR.async = Application.LoadLevelAsync(LScene);
		
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	void OnGUI()
    {
				
		if(GameR.gameState==GameState.PROGRESS)
		{
			slider.value = GameR.async.progress;
			
			if(GameR.async.progress>=0.9f||GameR.async.isDone)
			{
				Invoke("CompleteSlider",0.1f);
				slider.value = 1.0f;
			}
		}
    }
    
    public void CompleteSlider()

	{
		GameR.async.allowSceneActivation = true;
	}


	public void ShowProgressUI()

	{
		GameR.SetGameState(GameState.PROGRESS);
		
		slider.gameObject.SetActive(true);
	}

}
