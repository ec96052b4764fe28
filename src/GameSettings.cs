/// <summary>
/// Values that the level logic sets for the scripts that show and grant coins.
/// </summary>
public static class GameSettings
{
	public static int successVideoBonusCoins;
	// -1 means there is nothing to show.
	public static int currentLevelCoins = -1;
}
