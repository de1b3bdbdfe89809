/*
 * Registered as msg on wake, it sets the label's text and activates it.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour
{
	public static ShowMessage msg;
	public UILabel label;

	void Awake()
	{
		msg=this;
	}

	public void showMsg(string text)
	{
		label.text=text;
		label.gameObject.SetActive(true);
	}
}
