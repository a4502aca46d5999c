/// <summary>
/// Values that outlive a scene load. The level-select menu sets selectedlevel before it loads the
/// gameplay scene.
/// </summary>
public class Gameconstant {
	public static int selectedlevel;
}
