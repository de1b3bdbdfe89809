// The gameplay that counts these is not in this project.
public class EliteQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
