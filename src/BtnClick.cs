using UnityEngine;

// On each pause and result button, before its UIButton, so the name is set when the handler runs.
public class BtnClick : MonoBehaviour
{
	public static string btnname;

	void OnClick()
	{
		btnname=gameObject.name;
	}
}
