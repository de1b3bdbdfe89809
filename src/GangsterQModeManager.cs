// The competitive, sniper and knife rounds; the gameplay that counts these is not in this project.
public class GangsterQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	// The enemies, two or more, and their AI, 0 to 100.
	public static int eCount=5;
	public static int ai=50;
}
