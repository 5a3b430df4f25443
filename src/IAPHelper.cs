/*
 * Keeps a single purchasing object alive across scenes. It starts purchases through
 * GameHelper.Init.JavaCall and applies completed purchases that arrive as JSON. Product ids are
 * matched to energy amounts or level indices by array position. EnergyID must therefore stay
 * aligned with EnergyCount, and UnlockID with UnlockCount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;

public class IAPHelper : MonoBehaviour
{
	public static IAPHelper Init;

	// public 
	public static readonly string[] EnergyID = { "com.melrarel.cityjump.energy.96","com.melrarel.cityjump.energy.3200", "com.melrarel.cityjump.energy.300", "com.melrarel.cityjump.energy.40",  "com.melrarel.cityjump.energy.12" };
	public static readonly string[] UnlockID = { string.Empty, "com.melrarel.cityjump.unlock.1", "com.melrarel.cityjump.unlock.2", "com.melrarel.cityjump.unlock.3",  "com.melrarel.cityjump.unlock.4" };
	public static readonly int[] EnergyCount = { 96, 3200, 300, 40, 12 };
	public static readonly int[] UnlockCount = { 0, 1, 2, 3, 4 };

	void Start ()
	{
		// The first instance survives scene loads, and any later duplicate destroys its own
		// object.
		if (Init == null) {
			DontDestroyOnLoad (this.gameObject);
			Init = this;
		} else if (Init != this) {
			Destroy (this.gameObject);
		}
	}

	public void Buy (string goodsID)
	{
		string index = Random.Range (0f, 1000f).ToString ();
		GameHelper.Init.JavaCall ("purchaseProduct", goodsID, index);
	}

	public void ProcessPurchaseFinished (string json)
	{
		// LitJson fills the StoreData fields from JSON keys of the same names.
		StoreData sd = JsonMapper.ToObject<StoreData> (json);

		int index = -1;
		// Energy ids are searched first, then unlock ids. A pid matching neither returns without
		// changing anything.
		for (int i = 0; i < EnergyID.Length; i++) {
			if (EnergyID [i] == sd.pid) {
				index = i;
				break;
			}
		}

		if (index == -1) {
			for (int i = 0; i < UnlockID.Length; i++) {
				if (UnlockID [i] == sd.pid) {
					index = i;
					break;
				}
			}
		}

		if (index == -1) {
			return;
		}

		// The kind of purchase is decided from the pid text. For example, a match at energy index
		// 2 adds 300 to both energy totals.
		if (sd.pid.Contains ("energy")) {
			GameDataManager.GameData.TotalEnergyBallCount += EnergyCount [index];
			GameDataManager.GameData.BuyEnergyBallCount += EnergyCount [index];

			// The energy flag is raised only inside the play scene, whereas the unlock flag is
			// always set.
			if (SceneManager.GetActiveScene ().name == SceneName.PlayScene.ToString ()) {
				VB.Init.IsIAPSccuessE = true;
			}

		} else if (sd.pid.Contains ("unlock")) {
			GameDataManager.GameData.UnLockLevel [UnlockCount [index]] = true;
			GameDataManager.GameData.IsTryLevel [UnlockCount [index]] = true;
			VB.Init.IsIAPSccuessS = true;
		}
	}
}

/// <summary>
/// Matches the shape of the purchase JSON, though only pid is read here.
/// </summary>
public class StoreData
{
	public string pid;
	public string pld;
}
