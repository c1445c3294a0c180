/// <summary>
/// The checkpoint that Player stores and, when respawn is set, restores when the level loads.
/// </summary>
public class MyPoz {
	public static float playerX;
	public static float playerY;
	public static float playerZ;
	public static bool respawn;
}
