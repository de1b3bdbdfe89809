/*
 * Registers itself as qdt on wake, then shows or hides its panel.
 */
using UnityEngine;

public class QDT : MonoBehaviour
{
	public static QDT qdt;
	public GameObject panel;

	void Awake()
	{
		qdt=this;
	}

	public void ShowResult(bool show,bool win)
	{
		panel.SetActive(show);
	}
}
