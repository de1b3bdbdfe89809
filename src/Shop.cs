public class Shop
{
	// Returns the count bought: all of it when the coins cover it, else none, and nothing is taken.
	public static int Buy(int count,int price)
	{
		if(PlayerRManager.player.coins<count*price){
			return 0;
		}
		PlayerRManager.player.setCoins(PlayerRManager.player.coins-count*price);
		return count;
	}
}
