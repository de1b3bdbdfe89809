/// <summary>
/// Hands out the armor and the gloves, each stored under its key.
/// </summary>
public class PropManager
{
	PropR armor=new PropR("armor");
	PropR gloves=new PropR("gloves");

	public PropR getCurSelectedArmor()
	{
		return armor;
	}

	public PropR getCurSelectedGloves()
	{
		return gloves;
	}
}
