/*
 * One map's unlock state and its price. Saved under "map" plus the number; the constructor's flag
 * is only the default.
 */
using UnityEngine;

public class MapR
{
	int number;
	public bool active;
	// In coins.
	public int price;

	public MapR(int number,int price,bool active)
	{
		this.number=number;
		this.price=price;
		this.active=PlayerPrefs.GetInt("map"+number,active?1:0)==1;
	}

	public void setActive(bool value)
	{
		active=value;
		PlayerPrefs.SetInt("map"+number,value?1:0);
	}
}
