/*
 * Holds shared game constants and screen-scaling state. The reference screen is 800 by 480, so
 * NormalAspect is 1.6. The static ScreenWidthS and ScreenHeightS start at that size and can be set
 * to the real screen size. The getters derive aspect and per-axis ratios from them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Config
{
	public const string App_ID = "YOUR_APP_ID";

	public const int ScreenWidth = 800;
	public const int ScreenHeight = 480;
	public const float NormalAspect = (float)ScreenWidth / ScreenHeight;
	public static int ScreenWidthS = ScreenWidth;
	public static int ScreenHeightS = ScreenHeight;

	public static float CurrentAspect {
		get {
			return (float)ScreenWidthS / ScreenHeightS;
		}
	}

	public static float SizeFactor {
		get {
			// SizeFactor grows 0.6 per unit of aspect above 1.6: 1280 by 720 (aspect about 1.778)
			// gives about 1.107, and the reference size gives 1.
			return (CurrentAspect - NormalAspect) * BUILDING_X_SPACE + 1;
		}
	}

	public static float WidthAspect {
		get {
			// Ratio of reference to actual width, so a width of 400 gives 2; HeightAspect does the
			// same for height.
			return (float)ScreenWidth / ScreenWidthS;
		}
	}

	public static float HeightAspect {
		get {
			return (float)ScreenHeight / ScreenHeightS;
		}
	}

	public static SizeType SizeType = SizeType.None;
	public static ScaleType ScaleType = ScaleType.None;
	public static float ScaleFactor = 1.0f;
	public static bool IsCalcSize = false;
	public static bool IsCalcScale = false;

	public const int ModeCount = 5;

	public static readonly string[] BoardID =
	{ 
		"YOUR_LEADERBOARD_ID_1",
		"YOUR_LEADERBOARD_ID_2",
		"YOUR_LEADERBOARD_ID_3",
		"YOUR_LEADERBOARD_ID_4",
		"YOUR_LEADERBOARD_ID_5"
	};

	public const int RandomMultiple = 100;

	public const float BUILDING_X_INIT = 0.5f;
	public const float BUILDING_RIGHT_X_STOP = 0.8f;
	public const float BUILDING_LEFT_X_STOP = 0.2f;
	public const float BUILDING_X_SPACE = 0.6f;
	public const int BUILDING_COUNT = 8;
	/// <summary>
	/// Paired by position with BUILDING_CATEGORY_MIN_INDEX: category 1 gives 2 and 5.
	/// </summary>
	public static readonly int[] BUILDING_CATEGORY_MAX_INDEX = { 2, 5, 8 };
	public static readonly int[] BUILDING_CATEGORY_MIN_INDEX = { 0, 2, 5 };


	public static readonly Vector2 CHARACTER_CastRope_Hand_Position = new Vector2 (-18.0f, 6.5f);
	public static readonly Vector2 CHARACTER_Jumping_Hand_Position = new Vector2 (1, 8);

	public const int CHARACTER_OFFSET_BOTTOM = 6;
	public const float HandToLegXDistance = 12.0f;

	public const int ShineWindOrGravityCount = 3;

	public const int Direction = 20;
}
