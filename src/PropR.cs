using UnityEngine;

// A piece of wear, such as armour: how many pieces, and the damage the one worn can still take.
public class PropR
{
	string key;

	public PropR(string key)
	{
		this.key=key;
	}

	public int getCount()
	{
		return PlayerPrefs.GetInt(key+"count",0);
	}

	// Every caller passes false as the second argument, which this game gives no meaning.
	public void setCount(int count,bool bFlag)
	{
		PlayerPrefs.SetInt(key+"count",count);
	}

	public int getDamage()
	{
		return PlayerPrefs.GetInt(key+"damage",0);
	}

	public void setDamage(int damage,bool bFlag)
	{
		PlayerPrefs.SetInt(key+"damage",damage);
	}
}
