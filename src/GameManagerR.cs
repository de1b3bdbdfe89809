public class GameManagerR
{
	// The coins this round earned, set by whoever ends a round.
	public static int rewardCoins;
}
