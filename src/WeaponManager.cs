public class WeaponManager
{
	// In GUNS order; M4A1 and Deagle are owned at first.
	WeaponR[] weapons={
		new WeaponR(GUNS.AK47,40,10,20,2000,0.99f,3,false),
		new WeaponR(GUNS.MP5,30,15,10,1000,0.99f,2,false),
		new WeaponR(GUNS.Groza,45,10,20,3000,1.99f,3,false),
		new WeaponR(GUNS.M4A1,35,12,10,0,0f,0,true),
		new WeaponR(GUNS.AWP,100,1,40,5000,2.99f,5,false),
		new WeaponR(GUNS.M249,50,20,30,4000,1.99f,4,false),
		new WeaponR(GUNS.BLT,90,2,40,5000,2.99f,5,false),
		new WeaponR(GUNS.Deagle,30,3,10,0,0f,0,true)
	};

	public WeaponR GetWeapon(int gun)
	{
		return weapons[gun];
	}

	// Makes it the player's selected gun of its kind.
	public void EquipGun(int gun)
	{
		PlayerRManager.player.setCurSelectedGun(gun);
	}

	public bool CheckCurGunEquipped(int gun)
	{
		return PlayerRManager.player.curSelectedMainGun==gun||PlayerRManager.player.curSelectedSubGun==gun;
	}
}
