/// <summary>
/// Game-wide flags shared between the HUD and the game's screens.
/// </summary>
public class Constants
{
	public static bool isGameOver;
	public static bool ishelpon;
	public static bool isGameZoom;
	public static bool isMachineGunSelected;
	public static bool isCameraSwitch;
}
