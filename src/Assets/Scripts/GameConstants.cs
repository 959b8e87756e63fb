/// <summary>
/// Static state kept for the whole process, so it survives every scene load.
/// </summary>
public static class GameConstants
{
	public static bool GameJustStarted = true;
	public static bool isWatchVideoPlayLevel;
	public static int vehicleNo;
}
