/// <summary>
/// Game-wide flags. gameStart is true while a level is played; nothing in the game clears it.
/// </summary>
public class Constants {
	public static bool gameStart = true;
	public static bool gamePause;
	public static bool BikeCrash;
	public static int rateuscounter;
}
