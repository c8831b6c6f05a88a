using UnityEngine;

/// <summary>
/// One car's upgrade prices: five labels and five coin values, by part (engine, tires, battery,
/// chassis, suspension). SavingData is the saved game data, shared by every car and location.
/// </summary>
public class upgradingCoins : MonoBehaviour
{
	public UILabel[] VechilePropertylabel = new UILabel[5];
	public int[] VechilePropertyCoins = new int[5];
	public static JSONObject SavingData;

	void Awake()
	{
		// Starts from the saved game data when there is one.
		if(SavingData == null)
		{
			SavingData = new JSONObject(PlayerPrefs.GetString("CardBoardGameData"));
		}
	}
}
