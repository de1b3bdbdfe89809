// Stand-in for the NGUI toolkit: the widgets, slider, button and tween these scripts call, with no drawing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget:MonoBehaviour
{
	public Color color=new Color(1,1,1,1);
	public Vector2 localSize;
}

public class UILabel:UIWidget
{
	public string text="";
}

public class UISprite:UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UISpriteData
{
	public int width, height;
}

public class UIAtlas:MonoBehaviour
{
	public Dictionary<string,UISpriteData> sprites=new Dictionary<string,UISpriteData>();

	public UISpriteData GetSprite(string spriteName)
	{
		sprites.TryGetValue(spriteName,out UISpriteData sprite);
		return sprite;
	}
}

// The host (the example, in Unity's place) runs onChange after it sets value.
public class UISlider:MonoBehaviour
{
	public float value;
	public List<Action> onChange=new List<Action>();
}

public class UIButton:MonoBehaviour
{
	public static UIButton current;
	public List<Action> onClick=new List<Action>();

	// Sent by NGUI's camera on a click.
	void OnClick()
	{
		current=this;
		foreach(Action handler in onClick) handler();
	}
}

public class TweenScale:MonoBehaviour
{
	public void ResetToBeginning(){}
	public void PlayForward(){}
}
