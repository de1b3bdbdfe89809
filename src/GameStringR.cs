/// <summary>
/// Holds the message shown when clips are bought for a locked gun.
/// </summary>
public class GameStringR
{
	public static string cantBuyBullet="Unlock the gun before buying its clips.";
}
