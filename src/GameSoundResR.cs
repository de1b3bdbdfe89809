/*
 * Plays the game's short sounds once each through audioSource, which Scenes.Common assigns.
 */
using UnityEngine;

// One in each scene.
public class GameSoundResR : MonoBehaviour
{
	public static GameSoundResR gameSoundRes;
	public AudioSource audioSource;
	public AudioClip buttonClick;
	public AudioClip buyBullet;
	public AudioClip equip;
	public AudioClip win;
	public AudioClip lost;

	void Awake()
	{
		// Both scenes build one, and each overwrites gameSoundRes as it wakes, so the instance
		// that woke last is the one that plays.
		gameSoundRes=this;
	}

	public void ButtonClick()
	{
		audioSource.PlayOneShot(buttonClick);
	}

	public void PlayBuyBullet()
	{
		audioSource.PlayOneShot(buyBullet);
	}

	public void PlayEquip()
	{
		audioSource.PlayOneShot(equip);
	}

	public void PlayWin()
	{
		audioSource.PlayOneShot(win);
	}

	public void PlayLost()
	{
		audioSource.PlayOneShot(lost);
	}
}
