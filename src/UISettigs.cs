/*
 * Drives the main menu: Start restores saved scroll, volume and coin state, and each public method
 * is a button handler that shows or hides panels, moves the child sprites of the play, garage and
 * settings buttons, and turns the shared button colliders on or off so only the open panel takes
 * input. Opening settings plays the camera Animator forward with orbiting paused. Continue plays
 * it in reverse, and CamOrbit hands the camera back to OrbitScript 1.5 seconds later. Progress is
 * kept in PlayerPrefs: Playsprite writes the scroll position and Start reads it, Continue writes
 * the volume, and PlayCar reads the selected car and its unlock flag to choose between the
 * location and unlock panels.
 */
using System;
using UnityEngine;

public class UISettigs : MonoBehaviour 
{
    /// <summary>
    /// Colliders turned off together by setting and garagesprite and turned back on by Continue,
    /// Done and BackinLocation. Every element must be assigned or the loops throw.
    /// </summary>
    public BoxCollider[] buttons;
    public GameObject maincam;
    public GameObject play;
    public GameObject garage;
    public GameObject settings;
    private Animator anim;
    public GameObject CreditsPanel;
    public GameObject SettingsPanel;
    public GameObject SharePanel;
    public GameObject UnlockPanel;
    public GameObject locationPanel;
    public GameObject ModePanel;
	public PlayerPrefs Scrollview;	
    public PlayerPrefs Offset;
	public UIPanel ScrollviewPanel;
	public PlayerPrefs volume;
	public PlayerPrefs sfx;
	public UISlider VolumeSlider;
	public UISlider SFXSlider;
	public AudioSource BgMusic;
	public PlayerPrefs saveVolume;
    /// <summary>
    /// Collider of the object named play, looked up once in Start. Handlers set its size to 190 by
    /// 190 to make it clickable, and SinglePlayer shrinks it to zero.
    /// </summary>
    private BoxCollider playButton;
	public AndroidAdMobBanner adds;
    public GameObject NoCoinsPanel;
    public GameObject NoUpgardepanel;

    // Use this for initialization
    void Start () 
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("Home Screen");
        // GameObject.Find only returns active objects, so play must be active when Start runs or
        // every handler that touches playButton throws.
        playButton = GameObject.Find("play").GetComponent<BoxCollider>();

        // GetFloat returns 0 for a missing key, so the restore runs only after Playsprite has
        // saved both values. A saved position or offset of exactly 0 is treated as never saved.
        if(PlayerPrefs.GetFloat("Scrollview")!=0 && PlayerPrefs.GetFloat("Offset")!=0)
        {
            // Only x is restored and y and z keep their scene values. The clip offset is restored
            // with it because Playsprite saves the two together.
            ScrollviewPanel.gameObject.transform.localPosition = new Vector3(PlayerPrefs.GetFloat("Scrollview"), ScrollviewPanel.gameObject.transform.localPosition.y , ScrollviewPanel.gameObject.transform.localPosition.z);
            ScrollviewPanel.clipOffset = new Vector2(PlayerPrefs.GetFloat("Offset"), 0);
        }

        anim = maincam.gameObject.GetComponent<Animator>();
        BgMusic=GameObject.Find("BackGroundMusic").GetComponent<AudioSource>();

		// Only Continue sets saveVolume to 1. Until then the sliders' scene values are written as
		// defaults, so the volume read below always has a stored value.
		if(PlayerPrefs.GetInt("saveVolume")==1)
		{
            VolumeSlider.value = PlayerPrefs.GetFloat("volume");
            SFXSlider.value = PlayerPrefs.GetFloat("sfx");
		}else{
            PlayerPrefs.SetFloat("volume",VolumeSlider.value);
            PlayerPrefs.SetFloat("sfx",SFXSlider.value);
		}


		// Only the music source is given a volume here. Within this class the sfx value is only
		// written to PlayerPrefs.
		BgMusic.volume= PlayerPrefs.GetFloat("volume");
        // The coin balance that buying a location reads from this label.
        GameObject.Find("TotalCoinsLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("coins").ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    /// <summary>
    /// Dismisses the no-coins and no-upgrade popups and restores input: children of UIGrid and
    /// UIGrid_main get their colliders back, and the named menu, back and location colliders are
    /// recentred at the origin. Find skips inactive objects, so a hidden grid is left as it is.
    /// Each grid child must carry a BoxCollider or the loop throws.
    /// </summary>
    public void OkButton()
    {
        playButton.size = new Vector3(190, 190, 0);
        NoCoinsPanel.SetActive(false);
        NoUpgardepanel.SetActive(false);
        SharePanel.SetActive(true);
        if (GameObject.Find("UIGrid") != null)
        {
            for (int i = 0; i < GameObject.Find("UIGrid").transform.childCount; i++)
            {
                GameObject.Find("UIGrid").transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }

        if (GameObject.Find("UIGrid_main") != null)
        {
            for (int i = 0; i < GameObject.Find("UIGrid_main").transform.childCount; i++)
            {
                GameObject.Find("UIGrid_main").transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = true;
            }

            // The garage back button is recentred only when UIGrid_main is present.
            if (GameObject.Find("Back_GaragePanel") != null)
            {
                GameObject.Find("Back_GaragePanel").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            }
        }

        GameObject.Find("play").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("settings").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("garage").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);

        GameObject.Find("play").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("garage").GetComponent<BoxCollider>().enabled = true;

        // When Scorched Sahara is active, the other four location buttons and Back_LocationPanel
        // must be active too, because they are looked up with no null check.
        if (GameObject.Find("Scorched Sahara") != null)
        {
            GameObject.Find("Scorched Sahara").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            GameObject.Find("Tropical RainForest").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            GameObject.Find("SunnyBeach").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            GameObject.Find("Frosty Hill").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            GameObject.Find("Slimy Sewer").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            GameObject.Find("Back_LocationPanel").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Opens settings: hides the location and share panels, stops OrbitScript while the Animator
    /// drives the camera, and disables every collider in buttons until Continue turns them back on.
    /// </summary>
    public void setting () 
    {
        playButton.size = new Vector3(190, 190, 0);
        locationPanel.SetActive(false);
        Camera.main.GetComponent<OrbitScript>().enabled = false;
        SharePanel.SetActive(false);

        // Every handler sets all three child offsets, so the layout depends only on the last
        // handler called and not on earlier state.
        play.transform.GetChild(0).transform.localPosition = new Vector3(20, 0, 0);
        garage.transform.GetChild(0).transform.localPosition = new Vector3(100, 0, 0);
        settings.transform.GetChild(0).transform.localPosition = new Vector3(81, 0, 0);
        
		foreach(BoxCollider button in buttons)
		{
			button.enabled=false;
		}
        // CamOrbit disables the Animator again, so it drives the camera only from opening settings
        // until 1.5 seconds after Continue.
        maincam.gameObject.GetComponent<Animator>().enabled=true;
        anim.SetBool("forward", true);
        anim.SetBool("reverse", false);
    }

    /// <summary>
    /// Closes settings: saves both slider values and sets saveVolume to 1 so Start restores them on
    /// the next load, applies the music volume, and plays the camera animation in reverse.
    /// </summary>
    public void Continue () 
    {
        SharePanel.SetActive(true);
		foreach(BoxCollider button in buttons)
		{
			button.enabled=true;
		}
		PlayerPrefs.SetInt("saveVolume",1);
        PlayerPrefs.SetFloat("volume", VolumeSlider.value);
        PlayerPrefs.SetFloat("sfx", SFXSlider.value);
		BgMusic.volume= PlayerPrefs.GetFloat("volume");
        
        anim.SetBool("forward", false);
        anim.SetBool("reverse", true);
        // Invoke calls the method by name, so renaming CamOrbit breaks the handoff without a
        // compile error. The delay lets the reverse animation run before OrbitScript takes the
        // camera back.
        Invoke("CamOrbit", 1.5f);
    }
    void CamOrbit()
    {
        Camera.main.GetComponent<OrbitScript>().enabled = true;
        maincam.gameObject.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Reloads the current scene rather than exiting, which runs Start and its PlayerPrefs restore
    /// again.
    /// </summary>
    public void Quit()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void RateUs()
    {
    }
    /// <summary>
    /// Credits and OkCreditsPanel swap the credits and settings panels, so after either call
    /// exactly one of the two is active.
    /// </summary>
    public void Credits()
    {
        CreditsPanel.SetActive(true);
        SettingsPanel.SetActive(false);
    }
    public void OkCreditsPanel()
    {
        SettingsPanel.SetActive(true);
        CreditsPanel.SetActive(false);
    }

    /// <summary>
    /// Saves the scroll view's x position and clip offset so Start can restore them the next time
    /// this scene loads, then shows the mode panel.
    /// </summary>
    public void Playsprite()
    {
		PlayerPrefs.SetFloat("Scrollview", ScrollviewPanel.gameObject.transform.localPosition.x);
        PlayerPrefs.SetFloat("Offset", ScrollviewPanel.clipOffset.x);
        ModePanel.SetActive(true);
        play.transform.GetChild(0).transform.localPosition = new Vector3(3.4f, 0f , 0f);
        garage.transform.GetChild(0).transform.localPosition = new Vector3(100, 0, 0);
        settings.transform.GetChild(0).transform.localPosition = new Vector3(140, 0, 0);
    }
    /// <summary>
    /// After PlayCar, playButton is shrunk to zero size, whether or not the car was unlocked. It
    /// takes no clicks until BackinLocation, garagesprite, setting or OkButton sets it back to 190.
    /// </summary>
    public void SinglePlayer()
    {
		// This static flag is set before a location is chosen.
		multiplayerScript.MultiPlayer = false;
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Single Player Button","Clicked",string.Empty);
        PlayCar();
        playButton.size = new Vector3(0, 0, 0);
    }
    public void garagesprite()
    {
        playButton.size = new Vector3(190, 190, 0);
        locationPanel.SetActive(false);
        SharePanel.SetActive(true);
		foreach(BoxCollider button in buttons)
		{
			button.enabled=false;
		}
        play.transform.GetChild(0).transform.localPosition = new Vector3(20, 0, 0);
        garage.transform.GetChild(0).transform.localPosition = new Vector3(63, 0, 0);
        settings.transform.GetChild(0).transform.localPosition = new Vector3(140, 0, 0);
    }
    /// <summary>
    /// Turns the shared buttons back on and nothing else; panel visibility and playButton size stay
    /// as they are.
    /// </summary>
    public void Done()
    {
        
		foreach(BoxCollider button in buttons)
		{
			button.enabled=true;
		}
    }
    public void BackinLocation()
    {
        locationPanel.SetActive(false);
        playButton.size = new Vector3(190, 190, 0);
        SharePanel.SetActive(true);
        foreach(BoxCollider button in buttons)
        {
            button.enabled = true;
        }
    }

    /// <summary>
    /// Index 0 needs no unlock flag. For index n from 1 to 11 the key read is Car(n+1)UnLocked; for
    /// example, CarIndex 3 reads Car4UnLocked. A flag of 1 opens the location panel and disables
    /// the play collider. Any other value, including a missing key, shows the unlock panel. A
    /// CarIndex outside 0 to 11 changes nothing.
    /// </summary>
    public void PlayCar()
    {
        // A missing CarIndex reads as 0, so the first car is used when none has been selected.
        if (PlayerPrefs.GetInt("CarIndex") == 0)
        {
            locationPanel.SetActive(true);
            play.GetComponent<BoxCollider>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 1)
        {
            int SelectedCar1 = PlayerPrefs.GetInt("Car2UnLocked");
            if (SelectedCar1 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 2)
        {
            int SelectedCar2 = PlayerPrefs.GetInt("Car3UnLocked");
            if (SelectedCar2 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 3)
        {
            int SelectedCar3 = PlayerPrefs.GetInt("Car4UnLocked");
            if (SelectedCar3 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 4)
        {
            int SelectedCar4 = PlayerPrefs.GetInt("Car5UnLocked");
            if (SelectedCar4 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 5)
        {
            int SelectedCar5 = PlayerPrefs.GetInt("Car6UnLocked");
            if (SelectedCar5 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 6)
        {
            int SelectedCar6 = PlayerPrefs.GetInt("Car7UnLocked");
            if (SelectedCar6 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 7)
        {
            int SelectedCar7 = PlayerPrefs.GetInt("Car8UnLocked");
            if (SelectedCar7 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 8)
        {
            int SelectedCar8 = PlayerPrefs.GetInt("Car9UnLocked");
            if (SelectedCar8 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 9)
        {
            int SelectedCar9 = PlayerPrefs.GetInt("Car10UnLocked");
            if (SelectedCar9 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 10)
        {
            int SelectedCar10 = PlayerPrefs.GetInt("Car11UnLocked");
            if (SelectedCar10 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CarIndex") == 11)
        {
            int SelectedCar11 = PlayerPrefs.GetInt("Car12UnLocked");
            if (SelectedCar11 == 1)
            {
                locationPanel.SetActive(true);
                play.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                locationPanel.SetActive(false);
                UnlockPanel.SetActive(true);
            }
        }
    }
}
