/*
 * Static game state shared by the HUD, pickups, hazards and panels. Nothing here resets it, and
 * static fields keep their values across scene loads.
 */
using UnityEngine;

public class Utils {
	public static int numPlayerCurrent = 0;
	public static bool gamePause = false;
	public static bool gameRun = false;

	public static float SpeedCurrent = 10;
	public static int NumChesse = 0;
	public static int NumApple = 0;
	public static int NumBread = 0;

	public static int ScoreCurrent = 0;
	public static int CategoryFoodDrag = -1;
	public static float DistancePlayer = 0;

}
