using UnityEngine;

public class WeaponR
{
	public string name;
	public string spriteName;
	public int attackPower;
	public int FRATES;
	public int clips;
	public int clipPrice;
	// The price on the list, in coins, and the price on the buy button.
	public int price;
	public float payPrice;
	// Videos that unlock it, and videos watched.
	public int watchAds;
	public int WatchedAds;
	public bool active;

	public WeaponR(GUNS gun,int attackPower,int FRATES,int clipPrice,int price,float payPrice,int watchAds,bool active)
	{
		name=""+gun;
		spriteName="1"+gun;
		this.attackPower=attackPower;
		this.FRATES=FRATES;
		this.clipPrice=clipPrice;
		this.price=price;
		this.payPrice=payPrice;
		this.watchAds=watchAds;
		clips=PlayerPrefs.GetInt(name+"clips",5);
		this.active=PlayerPrefs.GetInt(name+"active",active?1:0)==1;
	}

	public void setClips(int value)
	{
		clips=value;
		PlayerPrefs.SetInt(name+"clips",value);
	}

	public int getClipPrice()
	{
		return clipPrice;
	}

	// Every caller passes false as the second argument, which this game gives no meaning.
	public void setActive(bool value,bool bFlag)
	{
		active=value;
		PlayerPrefs.SetInt(name+"active",value?1:0);
	}
}
