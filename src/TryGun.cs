using UnityEngine;
using UnityEngine.SceneManagement;

// The trial-gun offer, in both scenes.
public class TryGun : MonoBehaviour
{
	public static TryGun tryGunScript;
	// The guns selected before a trial, which ShowGameOver puts back when the tried gun is not owned.
	public static GUNS preMainGun=GUNS.NULL;
	public static GUNS preSubGun=GUNS.NULL;
	public GameObject panel;
	public UILabel gunName;
	GUNS gun;

	void Awake()
	{
		tryGunScript=this;
	}

	public void Show(bool show,GUNS gun)
	{
		this.gun=gun;
		gunName.text=""+gun;
		panel.SetActive(show);
	}

	public void TryBtn()
	{
		if(gun==GUNS.Deagle){
			preSubGun=(GUNS)PlayerRManager.player.curSelectedSubGun;
		}else{
			preMainGun=(GUNS)PlayerRManager.player.curSelectedMainGun;
		}
		GameR.weaponManager.EquipGun((int)gun);
		CloseBtn();
	}

	// In the map scene the restart or next level that OverUI left to the offer runs then.
	public void CloseBtn()
	{
		Show(false,gun);
		if(SceneManager.GetActiveScene().buildIndex!=0){
			OverUI.overUIScript.action();
		}
	}
}
