/// <summary>
/// Holds the process-wide music setting and selected ship index.
/// </summary>
public static class UserOptions {

	public static bool musicOn = true;
	public static int selectedShip;

	public static void SetMusic(bool on)
	{
		musicOn = on;
	}
}
