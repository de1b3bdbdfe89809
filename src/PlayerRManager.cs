/// <summary>
/// Holds one shared player, created when the class is first used.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player=new PlayerR();
}
