// The order of StoreFps1.ShowWp and of the buttons WeaponW1..8.
public enum GUNS
{
	AK47,
	MP5,
	Groza,
	M4A1,
	AWP,
	M249,
	BLT,
	Deagle,
	NULL
}
