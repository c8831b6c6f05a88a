/*
 * Each instance is one location button whose "unlocked" tag decides its behaviour. An unlocked
 * location switches to the loading UI and loads its scene after a delay. A locked one opens the
 * unlock panel, and one of the LocationN methods spends coins to unlock it. While the panel is
 * open, the other buttons' colliders are moved out of reach, and they are put back when the panel
 * closes or the unlock succeeds.
 */
using UnityEngine;

public class LocationUnlocking : MonoBehaviour 
{
	public GameObject LocationUnlockPanel;

	public GameObject loclockedImage;
	public GameObject locUnlockImage;

	public GameObject NoCoinsPanel;
	public GameObject locationpricelabel;

	public GameObject SharePanel;

	public GameObject MainUiRoot;
	public GameObject LoadSceneUiroot;

	public GameObject Environment;
	public GameObject MainCamera;


	public AndroidAdMobBannerInterstitial adds;

	/// <summary>
	/// Colliders of the buttons behind the panel; their centres are shifted away while the panel is
	/// open and reset to the origin afterwards.
	/// </summary>
	public BoxCollider[] buttons;

	/// <summary>
	/// Both are overwritten on every LocationN call: the price is set by that method and the
	/// balance is parsed from TotalcoinsLabel.
	/// </summary>
	public int locationcoins;
	public int totalcoins;
	public UILabel TotalcoinsLabel;

	public PlayerPrefs Location2Uncloked;
	public PlayerPrefs Location3Uncloked;
	public PlayerPrefs Location4Uncloked;
	public PlayerPrefs Location5Uncloked;

	public string LoadSceneName;
	public PlayerPrefs UnlockLocation;

	void Awake()
	{

		// The lock and unlock images follow the object's tag as it is when the scene starts.
		if(transform.gameObject.tag == "unlocked")
		{
			loclockedImage.SetActive(false);
			locUnlockImage.SetActive(true);
		}
		else
		{
			loclockedImage.SetActive(true);
			locUnlockImage.SetActive(false);
		}
	}

	void Start()
	{
	}
	public void locationUnlock()
	{
		if(transform.gameObject.tag == "unlocked")
		{
			// Shows a banner, hides the main UI, environment, camera and the "Player" object, and
			// shows the loading UI while the delayed load is pending.
			adds.ShowBanner();
			MainUiRoot.SetActive(false);
			LoadSceneUiroot.SetActive(true);

			Environment.SetActive(false);
			MainCamera.SetActive(false);

			GameObject.FindGameObjectWithTag("Player").SetActive(false);

			// LoadSceen1 runs 7 seconds later.
			Invoke("LoadSceen1",7);
		}
		else
		{
			LocationUnlockPanel.SetActive(true);
			SharePanel.SetActive(false);

			foreach(BoxCollider box in buttons)
			{
				// Moving the centre to (1000,1000,1000) puts the button colliders out of reach, so
				// they cannot be clicked behind the unlock panel.
				box.center = new Vector3(1000,1000,1000);
			}
		}
	}

	/// <summary>
	/// Closes the unlock panel without buying and moves the colliders back to the origin.
	/// </summary>
	public void NoMethodlocation()
	{
		LocationUnlockPanel.SetActive(false);
		SharePanel.SetActive(true);

		foreach(BoxCollider box in buttons)
		{
			box.center = new Vector3(0,0,0);
		}
	}

	void LoadSceen1()
	{
		// Sends an analytics event named after the scene before loading it.
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(LoadSceneName, "Clicked", string.Empty, 1);			

		Application.LoadLevel(LoadSceneName);
	}
		
	/// <summary>
	/// Unlocks this location for 25000 coins. The balance must be strictly greater than the price:
	/// 30000 leaves 5000, while exactly 25000 is refused and shows the no-coins panel.
	/// </summary>
	public void Location2()
	{
		locationcoins = 25000;

		// The balance comes from the label text, so it must hold a plain integer or int.Parse
		// throws.
		totalcoins = int.Parse(TotalcoinsLabel.text.ToString());
		if(totalcoins > locationcoins)
		{
			totalcoins = totalcoins - locationcoins;
			PlayerPrefs.SetInt("coins", totalcoins);
			TotalcoinsLabel.text = totalcoins.ToString();
			
			loclockedImage.SetActive(false);
			locUnlockImage.SetActive(true);
			PlayerPrefs.SetInt("Location2Uncloked", 1);
			// Setting the tag makes the next locationUnlock call load the scene instead of opening
			// the panel.
			gameObject.tag = "unlocked";
			// Adds the unlock to the shared JSON save data and stores the whole serialised object
			// under "CardBoardGameData".
			upgradingCoins.SavingData.AddField("SecondLocationUnlock", true);
			PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());

			locationpricelabel.SetActive(false);

			LocationUnlockPanel.SetActive(false);
			SharePanel.SetActive(true);

			SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById ("YOUR_ACHIEVEMENT_ID");

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID");
			

			foreach(BoxCollider box in buttons)
			{
				box.center = new Vector3(0,0,0);
			}
		}
		else
		{
			// Not enough coins: the unlock panel closes and the no-coins panel opens, while the
			// colliders stay moved out of reach.
			NoCoinsPanel.SetActive(true);
			LocationUnlockPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Same flow as Location2 with a price of 32000 and its own save keys.
	/// </summary>
	public void Location3()
	{
		locationcoins = 32000;
		
		totalcoins = int.Parse(TotalcoinsLabel.text.ToString());
		if(totalcoins > locationcoins)
		{
			totalcoins = totalcoins - locationcoins;
			PlayerPrefs.SetInt("coins", totalcoins);
			TotalcoinsLabel.text = totalcoins.ToString();
			
			loclockedImage.SetActive(false);
			locUnlockImage.SetActive(true);
			gameObject.tag = "unlocked";
			PlayerPrefs.SetInt("Location3Uncloked", 1);
			locationpricelabel.SetActive(false);
			upgradingCoins.SavingData.AddField("ThirdLocationUnlock", true);
			PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());

			LocationUnlockPanel.SetActive(false);
			SharePanel.SetActive(true);

			SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById ("YOUR_ACHIEVEMENT_ID");

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID");

			foreach(BoxCollider box in buttons)
			{
				box.center = new Vector3(0,0,0);
			}
		}
		else
		{
			NoCoinsPanel.SetActive(true);
			LocationUnlockPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Same flow as Location2 with a price of 38000 and its own save keys.
	/// </summary>
	public void Location4()
	{
		locationcoins = 38000;
		
		totalcoins = int.Parse(TotalcoinsLabel.text.ToString());
		if(totalcoins > locationcoins)
		{
			totalcoins = totalcoins - locationcoins;
			PlayerPrefs.SetInt("coins", totalcoins);
			TotalcoinsLabel.text = totalcoins.ToString();
			
			loclockedImage.SetActive(false);
			locUnlockImage.SetActive(true);
			gameObject.tag = "unlocked";
			PlayerPrefs.SetInt("Location4Uncloked", 1);
			locationpricelabel.SetActive(false);
			upgradingCoins.SavingData.AddField("FourthLocationUnlock", true);
			PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());

			LocationUnlockPanel.SetActive(false);
			SharePanel.SetActive(true);

			SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById ("YOUR_ACHIEVEMENT_ID");

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID");

			foreach(BoxCollider box in buttons)
			{
				box.center = new Vector3(0,0,0);
			}
		}
		else
		{
			NoCoinsPanel.SetActive(true);
			LocationUnlockPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Same flow as Location2 with a price of 40000 and its own save keys.
	/// </summary>
	public void Location5()
	{
		locationcoins = 40000;
		
		totalcoins = int.Parse(TotalcoinsLabel.text.ToString());
		if(totalcoins > locationcoins)
		{
			totalcoins = totalcoins - locationcoins;
			PlayerPrefs.SetInt("coins", totalcoins);
			TotalcoinsLabel.text = totalcoins.ToString();
			
			loclockedImage.SetActive(false);
			locUnlockImage.SetActive(true);
			gameObject.tag = "unlocked";
			PlayerPrefs.SetInt("Location5Uncloked", 1);
			locationpricelabel.SetActive(false);
			upgradingCoins.SavingData.AddField("FifthLocationUnlock", true);
			PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());

			LocationUnlockPanel.SetActive(false);
			SharePanel.SetActive(true);

			SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById ("YOUR_ACHIEVEMENT_ID");

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID");

			foreach(BoxCollider box in buttons)
			{
				box.center = new Vector3(0,0,0);
			}
		}
		else
		{
			NoCoinsPanel.SetActive(true);
			LocationUnlockPanel.SetActive(false);
		}
	}
}
