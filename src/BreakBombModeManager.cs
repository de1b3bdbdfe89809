// The gameplay that counts these is not in this project.
public class BreakBombModeManager
{
	public static int curSelectLevel=1;
	public static int killedCount;
	public static int headshots;
	// Time.time when the round began.
	public static float playTime;
}
