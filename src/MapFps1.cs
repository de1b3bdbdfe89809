/*
 * Registers itself as mapScript on wake; HideMap deactivates the world map.
 */
using UnityEngine;

public class MapFps1 : MonoBehaviour
{
	public static MapFps1 mapScript;
	public GameObject panel;

	void Awake()
	{
		mapScript=this;
	}

	public void HideMap()
	{
		panel.SetActive(false);
	}
}
