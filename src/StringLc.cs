/// <summary>
/// Format strings; {0} takes the video count or the price.
/// </summary>
public class StringLc
{
	public static string WatchVideo="Watch {0} videos";
	public static string NowPrice="Now ${0}";
}
