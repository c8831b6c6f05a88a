/*
 * Restores saved progress from PlayerPrefs into the scene's objects and UI. Awake resets the time
 * scale, tags saved locations and vehicles as "unlocked", fills coin labels from the inspector-set
 * carupgradecoins data and clears GameEndScript.playerdie. Start then looks up twelve numbered
 * objects per property by name and collects their sliders and coin labels into the public lists.
 * It then loads the slider values and, one second later, overwrites the coin labels with saved
 * per-car values. LocalSaveData2 and TextCalling index the lists that Start fills, so they must
 * run after it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockImageScript : MonoBehaviour {

    /// <summary>
    /// locations[0..3] map to the saved keys Location2Uncloked to Location5Uncloked, so the array
    /// needs at least four entries, and locations[0] is the second location.
    /// </summary>
    public GameObject[] locations;

    /// <summary>
    /// Saved slider values use keys spelled like these names; LocalSaveData2 builds them as a
    /// prefix plus 1 to 12, for example EngineSlide12.
    /// </summary>
    PlayerPrefs EngineSlide1;
    PlayerPrefs EngineSlide2;
    PlayerPrefs EngineSlide3;
    PlayerPrefs EngineSlide4;
    PlayerPrefs EngineSlide5;
    PlayerPrefs EngineSlide6;
    PlayerPrefs EngineSlide7;
    PlayerPrefs EngineSlide8;
    PlayerPrefs EngineSlide9;
    PlayerPrefs EngineSlide10;
    PlayerPrefs EngineSlide11;
    PlayerPrefs EngineSlide12;

    /// <summary>
    /// The saved key prefix is TireSlide, singular, while the scene objects that Start looks up are
    /// named Tires1 to Tires12.
    /// </summary>
    PlayerPrefs TireSlide1;
    PlayerPrefs TireSlide2;
    PlayerPrefs TireSlide3;
    PlayerPrefs TireSlide4;
    PlayerPrefs TireSlide5;
    PlayerPrefs TireSlide6;
    PlayerPrefs TireSlide7;
    PlayerPrefs TireSlide8;
    PlayerPrefs TireSlide9;
    PlayerPrefs TireSlide10;
    PlayerPrefs TireSlide11;
    PlayerPrefs TireSlide12;

    PlayerPrefs BatterySlide1;
    PlayerPrefs BatterySlide2;
    PlayerPrefs BatterySlide3;
    PlayerPrefs BatterySlide4;
    PlayerPrefs BatterySlide5;
    PlayerPrefs BatterySlide6;
    PlayerPrefs BatterySlide7;
    PlayerPrefs BatterySlide8;
    PlayerPrefs BatterySlide9;
    PlayerPrefs BatterySlide10;
    PlayerPrefs BatterySlide11;
    PlayerPrefs BatterySlide12;

    PlayerPrefs ChasisSlide1;
    PlayerPrefs ChasisSlide2;
    PlayerPrefs ChasisSlide3;
    PlayerPrefs ChasisSlide4;
    PlayerPrefs ChasisSlide5;
    PlayerPrefs ChasisSlide6;
    PlayerPrefs ChasisSlide7;
    PlayerPrefs ChasisSlide8;
    PlayerPrefs ChasisSlide9;
    PlayerPrefs ChasisSlide10;
    PlayerPrefs ChasisSlide11;
    PlayerPrefs ChasisSlide12;

    /// <summary>
    /// The key prefix SusupensionSlide must keep this exact spelling, because PlayerPrefs matches
    /// keys exactly and a differently spelled key reads 0 for every slider.
    /// </summary>
    PlayerPrefs SusupensionSlide1;
    PlayerPrefs SusupensionSlide2;
    PlayerPrefs SusupensionSlide3;
    PlayerPrefs SusupensionSlide4;
    PlayerPrefs SusupensionSlide5;
    PlayerPrefs SusupensionSlide6;
    PlayerPrefs SusupensionSlide7;
    PlayerPrefs SusupensionSlide8;
    PlayerPrefs SusupensionSlide9;
    PlayerPrefs SusupensionSlide10;
    PlayerPrefs SusupensionSlide11;
    PlayerPrefs SusupensionSlide12;

    /// <summary>
    /// Upgrade coin keys combine an ordinal car name with a property index from 0 to 4. TextCalling
    /// sends index 0 to car1Label, index 1 to car2Label and so on, and the twelfth car's keys use
    /// the spelling twelth.
    /// </summary>
    PlayerPrefs FirstCarUpgradecoins0;
    PlayerPrefs FirstCarUpgradecoins1;
    PlayerPrefs FirstCarUpgradecoins2;
    PlayerPrefs FirstCarUpgradecoins3;
    PlayerPrefs FirstCarUpgradecoins4;

    PlayerPrefs secondCarUpgradecoins0;
    PlayerPrefs secondCarUpgradecoins1;
    PlayerPrefs secondCarUpgradecoins2;
    PlayerPrefs secondCarUpgradecoins3;
    PlayerPrefs secondCarUpgradecoins4;

    PlayerPrefs thirdCarUpgradecoins0;
    PlayerPrefs thirdCarUpgradecoins1;
    PlayerPrefs thirdCarUpgradecoins2;
    PlayerPrefs thirdCarUpgradecoins3;
    PlayerPrefs thirdCarUpgradecoins4;

    PlayerPrefs fourthCarUpgradecoins0;
    PlayerPrefs fourthCarUpgradecoins1;
    PlayerPrefs fourthCarUpgradecoins2;
    PlayerPrefs fourthCarUpgradecoins3;
    PlayerPrefs fourthCarUpgradecoins4;

    PlayerPrefs fifthCarUpgradecoins0;
    PlayerPrefs fifthCarUpgradecoins1;
    PlayerPrefs fifthCarUpgradecoins2;
    PlayerPrefs fifthCarUpgradecoins3;
    PlayerPrefs fifthCarUpgradecoins4;

    PlayerPrefs sixthCarUpgradecoins0;
    PlayerPrefs sixthCarUpgradecoins1;
    PlayerPrefs sixthCarUpgradecoins2;
    PlayerPrefs sixthCarUpgradecoins3;
    PlayerPrefs sixthCarUpgradecoins4;

    PlayerPrefs seventhCarUpgradecoins0;
    PlayerPrefs seventhCarUpgradecoins1;
    PlayerPrefs seventhCarUpgradecoins2;
    PlayerPrefs seventhCarUpgradecoins3;
    PlayerPrefs seventhCarUpgradecoins4;

    PlayerPrefs eighthCarUpgradecoins0;
    PlayerPrefs eighthCarUpgradecoins1;
    PlayerPrefs eighthCarUpgradecoins2;
    PlayerPrefs eighthCarUpgradecoins3;
    PlayerPrefs eighthCarUpgradecoins4;

    PlayerPrefs ninthCarUpgradecoins0;
    PlayerPrefs ninthCarUpgradecoins1;
    PlayerPrefs ninthCarUpgradecoins2;
    PlayerPrefs ninthCarUpgradecoins3;
    PlayerPrefs ninthCarUpgradecoins4;

    PlayerPrefs tenthCarUpgradecoins0;
    PlayerPrefs tenthCarUpgradecoins1;
    PlayerPrefs tenthCarUpgradecoins2;
    PlayerPrefs tenthCarUpgradecoins3;
    PlayerPrefs tenthCarUpgradecoins4;

    PlayerPrefs eleventhCarUpgradecoins0;
    PlayerPrefs eleventhCarUpgradecoins1;
    PlayerPrefs eleventhCarUpgradecoins2;
    PlayerPrefs eleventhCarUpgradecoins3;
    PlayerPrefs eleventhCarUpgradecoins4;

    PlayerPrefs twelthCarUpgradecoins0;
    PlayerPrefs twelthCarUpgradecoins1;
    PlayerPrefs twelthCarUpgradecoins2;
    PlayerPrefs twelthCarUpgradecoins3;
    PlayerPrefs twelthCarUpgradecoins4;
    /// <summary>
    /// Each entry pairs VechilePropertylabel with VechilePropertyCoins. Awake reads indices 0 to 4
    /// of both, so each array needs at least five elements.
    /// </summary>
    public upgradingCoins[] carupgradecoins;

    

    /// <summary>
    /// Start appends twelve entries to each of these lists and later code indexes them from 0, so
    /// they should be empty in the inspector; any items placed there beforehand would take indices
    /// 0 onward.
    /// </summary>
    public List<UISlider> engineSlider = new List<UISlider>();
    public List<UISlider> batterySlider = new List<UISlider>();
    public List<UISlider> tiresSlider = new List<UISlider>();
    public List<UISlider> ChasisSlider = new List<UISlider>();
    public List<UISlider> SusupensionSlider = new List<UISlider>();
    /// <summary>
    /// Despite the car numbers, car1Label holds EngineCoinsLabel1 to 12, car2Label the Tires
    /// labels, car3Label the Battery labels, car4Label the Chasis labels and car5Label the
    /// Suspension labels. The list index is therefore the car, and the list is the property.
    /// </summary>
    public List<UILabel> car1Label = new List<UILabel>();
    public List<UILabel> car2Label = new List<UILabel>();
    public List<UILabel> car3Label = new List<UILabel>();
    public List<UILabel> car4Label = new List<UILabel>();
    public List<UILabel> car5Label = new List<UILabel>();
    public List<UILabel> car6Label = new List<UILabel>();
    public List<UILabel> car7Label = new List<UILabel>();
    public List<UILabel> car8Label = new List<UILabel>();
    public List<UILabel> car9Label = new List<UILabel>();
    public List<UILabel> car10Label = new List<UILabel>();
    public List<UILabel> car11Label = new List<UILabel>();
    public List<UILabel> car12Label = new List<UILabel>();

    void Awake()
    {
        // Time scale persists across scene loads, so resetting it here undoes a pause left by an
        // earlier scene. The Invoke in Start runs on scaled time and would never fire at 0.
        Time.timeScale = 1;

        // Awake runs before any Start in the scene, so the Start methods of other scripts already
        // see the restored tags.
        LocalSaveData();

        foreach (upgradingCoins carCoins in carupgradecoins)
        {
            // Shows the inspector-set coin amounts for all five properties of each entry; these
            // amounts are not read from PlayerPrefs.
            for (int i = 0; i < 5; i++)
            {
                carCoins.VechilePropertylabel[i].text = carCoins.VechilePropertyCoins[i].ToString();
            }

        }
        // This is a static field, so without the reset its value would carry over from the
        // previous scene.
        GameEndScript.playerdie = 0;
    }



    void Start()
    {

        // i runs from 1 to 12 to match the object names Engine1 to Engine12, so list index i - 1
        // holds car i.
        for (int i = 1; i < 13; i++)
        {
            // GameObject.Find returns only active objects and otherwise returns null, which throws
            // here. Each slider must sit on the fourth child, index 3, of its object.
            engineSlider.Add(GameObject.Find("Engine" + i).transform.GetChild(3).GetComponent<UISlider>());
            batterySlider.Add(GameObject.Find("Battery" + i).transform.GetChild(3).GetComponent<UISlider>());
            tiresSlider.Add(GameObject.Find("Tires" + i).transform.GetChild(3).GetComponent<UISlider>());
            ChasisSlider.Add(GameObject.Find("Chasis" + i).transform.GetChild(3).GetComponent<UISlider>());
            SusupensionSlider.Add(GameObject.Find("Suspension" + i).transform.GetChild(3).GetComponent<UISlider>());
            // Label objects carry the UILabel directly, unlike the sliders, which sit on a child.
            car1Label.Add(GameObject.Find("EngineCoinsLabel" + i).GetComponent<UILabel>());
            car2Label.Add(GameObject.Find("TiresCoinsLabel" + i).GetComponent<UILabel>());
            car3Label.Add(GameObject.Find("BatteryCoinsLabel" + i).GetComponent<UILabel>());
            car4Label.Add(GameObject.Find("ChasisCoinsLabel" + i).GetComponent<UILabel>());
            car5Label.Add(GameObject.Find("SuspensionCoinsLabel" + i).GetComponent<UILabel>());
        }
        // This call must follow the loop, because it indexes 0 to 11 of the lists just filled.
        LocalSaveData2();
        // Invoke calls TextCalling by name after one second of scaled time, so renaming the method
        // breaks this call, as the name is only a string.
        Invoke("TextCalling",1);
    }
    public void TextCalling()
    {
        // GetInt returns 0 for a missing key, so a car that was never upgraded shows 0. Index 0 of
        // car1Label is EngineCoinsLabel1, which is fed by FirstCarUpgradecoins0.
        car1Label[0].text = PlayerPrefs.GetInt("FirstCarUpgradecoins0").ToString();
        car1Label[1].text = PlayerPrefs.GetInt("secondCarUpgradecoins0").ToString();
        car1Label[2].text = PlayerPrefs.GetInt("thirdCarUpgradecoins0").ToString();
        car1Label[3].text = PlayerPrefs.GetInt("fourthCarUpgradecoins0").ToString();
        car1Label[4].text = PlayerPrefs.GetInt("fifthCarUpgradecoins0").ToString();
        car1Label[5].text = PlayerPrefs.GetInt("sixthCarUpgradecoins0").ToString();
        car1Label[6].text = PlayerPrefs.GetInt("seventhCarUpgradecoins0").ToString();
        car1Label[7].text = PlayerPrefs.GetInt("eighthCarUpgradecoins0").ToString();
        car1Label[8].text = PlayerPrefs.GetInt("ninthCarUpgradecoins0").ToString();
        car1Label[9].text = PlayerPrefs.GetInt("tenthCarUpgradecoins0").ToString();
        car1Label[10].text = PlayerPrefs.GetInt("eleventhCarUpgradecoins0").ToString();
        car1Label[11].text = PlayerPrefs.GetInt("twelthCarUpgradecoins0").ToString();

        // Suffix 1 feeds the Tires labels that Start collected into car2Label.
        car2Label[0].text = PlayerPrefs.GetInt("FirstCarUpgradecoins1").ToString();
        car2Label[1].text = PlayerPrefs.GetInt("secondCarUpgradecoins1").ToString();
        car2Label[2].text = PlayerPrefs.GetInt("thirdCarUpgradecoins1").ToString();
        car2Label[3].text = PlayerPrefs.GetInt("fourthCarUpgradecoins1").ToString();
        car2Label[4].text = PlayerPrefs.GetInt("fifthCarUpgradecoins1").ToString();
        car2Label[5].text = PlayerPrefs.GetInt("sixthCarUpgradecoins1").ToString();
        car2Label[6].text = PlayerPrefs.GetInt("seventhCarUpgradecoins1").ToString();
        car2Label[7].text = PlayerPrefs.GetInt("eighthCarUpgradecoins1").ToString();
        car2Label[8].text = PlayerPrefs.GetInt("ninthCarUpgradecoins1").ToString();
        car2Label[9].text = PlayerPrefs.GetInt("tenthCarUpgradecoins1").ToString();
        car2Label[10].text = PlayerPrefs.GetInt("eleventhCarUpgradecoins1").ToString();
        car2Label[11].text = PlayerPrefs.GetInt("twelthCarUpgradecoins1").ToString();
        // Suffix 2 feeds the Battery labels, matching the order in which Start filled car3Label.
        car3Label[0].text = PlayerPrefs.GetInt("FirstCarUpgradecoins2").ToString();
        car3Label[1].text = PlayerPrefs.GetInt("secondCarUpgradecoins2").ToString();
        car3Label[2].text = PlayerPrefs.GetInt("thirdCarUpgradecoins2").ToString();
        car3Label[3].text = PlayerPrefs.GetInt("fourthCarUpgradecoins2").ToString();
        car3Label[4].text = PlayerPrefs.GetInt("fifthCarUpgradecoins2").ToString();
        car3Label[5].text = PlayerPrefs.GetInt("sixthCarUpgradecoins2").ToString();
        car3Label[6].text = PlayerPrefs.GetInt("seventhCarUpgradecoins2").ToString();
        car3Label[7].text = PlayerPrefs.GetInt("eighthCarUpgradecoins2").ToString();
        car3Label[8].text = PlayerPrefs.GetInt("ninthCarUpgradecoins2").ToString();
        car3Label[9].text = PlayerPrefs.GetInt("tenthCarUpgradecoins2").ToString();
        car3Label[10].text = PlayerPrefs.GetInt("eleventhCarUpgradecoins2").ToString();
        car3Label[11].text = PlayerPrefs.GetInt("twelthCarUpgradecoins2").ToString();
        // Suffix 3 feeds the Chasis labels in car4Label.
        car4Label[0].text = PlayerPrefs.GetInt("FirstCarUpgradecoins3").ToString();
        car4Label[1].text = PlayerPrefs.GetInt("secondCarUpgradecoins3").ToString();
        car4Label[2].text = PlayerPrefs.GetInt("thirdCarUpgradecoins3").ToString();
        car4Label[3].text = PlayerPrefs.GetInt("fourthCarUpgradecoins3").ToString();
        car4Label[4].text = PlayerPrefs.GetInt("fifthCarUpgradecoins3").ToString();
        car4Label[5].text = PlayerPrefs.GetInt("sixthCarUpgradecoins3").ToString();
        car4Label[6].text = PlayerPrefs.GetInt("seventhCarUpgradecoins3").ToString();
        car4Label[7].text = PlayerPrefs.GetInt("eighthCarUpgradecoins3").ToString();
        car4Label[8].text = PlayerPrefs.GetInt("ninthCarUpgradecoins3").ToString();
        car4Label[9].text = PlayerPrefs.GetInt("tenthCarUpgradecoins3").ToString();
        car4Label[10].text = PlayerPrefs.GetInt("eleventhCarUpgradecoins3").ToString();
        car4Label[11].text = PlayerPrefs.GetInt("twelthCarUpgradecoins3").ToString();

        // Suffix 4 feeds the Suspension labels; together the five blocks read 60 keys.
        car5Label[0].text = PlayerPrefs.GetInt("FirstCarUpgradecoins4").ToString();
        car5Label[1].text = PlayerPrefs.GetInt("secondCarUpgradecoins4").ToString();
        car5Label[2].text = PlayerPrefs.GetInt("thirdCarUpgradecoins4").ToString();
        car5Label[3].text = PlayerPrefs.GetInt("fourthCarUpgradecoins4").ToString();
        car5Label[4].text = PlayerPrefs.GetInt("fifthCarUpgradecoins4").ToString();
        car5Label[5].text = PlayerPrefs.GetInt("sixthCarUpgradecoins4").ToString();
        car5Label[6].text = PlayerPrefs.GetInt("seventhCarUpgradecoins4").ToString();
        car5Label[7].text = PlayerPrefs.GetInt("eighthCarUpgradecoins4").ToString();
        car5Label[8].text = PlayerPrefs.GetInt("ninthCarUpgradecoins4").ToString();
        car5Label[9].text = PlayerPrefs.GetInt("tenthCarUpgradecoins4").ToString();
        car5Label[10].text = PlayerPrefs.GetInt("eleventhCarUpgradecoins4").ToString();
        car5Label[11].text = PlayerPrefs.GetInt("twelthCarUpgradecoins4").ToString();
    }

    /// <summary>
    /// A location or car unlocks only when its stored value is exactly 1; missing keys read 0. Tags
    /// are only ever set to "unlocked" here and never cleared. The tag must exist in the project's
    /// tag list, or assigning it throws.
    /// </summary>
    public void LocalSaveData()
    {
        // Location keys start at 2, so Location2Uncloked tags locations[0] and Location5Uncloked
        // tags locations[3]. The spelling Uncloked must match the stored key.
        if (PlayerPrefs.GetInt("Location2Uncloked") == 1)
            locations[0].transform.tag = "unlocked";
        if (PlayerPrefs.GetInt("Location3Uncloked") == 1)
            locations[1].transform.tag = "unlocked";
        if (PlayerPrefs.GetInt("Location4Uncloked") == 1)
            locations[2].transform.tag = "unlocked";
        if (PlayerPrefs.GetInt("Location5Uncloked") == 1)
            locations[3].transform.tag = "unlocked";

        // Car keys start at 2. Each unlock tags both the EngineN object, the same name Start later
        // uses for that car's slider, and the named vehicle object. Both objects must be active,
        // because GameObject.Find skips inactive objects and a null result throws.
        if (PlayerPrefs.GetInt("Car2UnLocked") == 1)
        {
            GameObject.Find("Engine2").transform.tag = "unlocked";
            GameObject.Find("Scooter").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car3UnLocked") == 1)
        {
            GameObject.Find("Engine3").transform.tag = "unlocked";
            GameObject.Find("Boxy4x4").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car4UnLocked") == 1)
        {
            GameObject.Find("Engine4").transform.tag = "unlocked";
            GameObject.Find("CapFoot").transform.tag = "unlocked";
        }
        if (PlayerPrefs.GetInt("Car5UnLocked") == 1)
        {
            GameObject.Find("Engine5").transform.tag = "unlocked";
            GameObject.Find("BoxyTractor").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car6UnLocked") == 1)
        {
            GameObject.Find("Engine6").transform.tag = "unlocked";
            GameObject.Find("BoxyBike").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car7UnLocked") == 1)
        {
            GameObject.Find("Engine7").transform.tag = "unlocked";
            GameObject.Find("DuneRacer").transform.tag = "unlocked";
        }
        if (PlayerPrefs.GetInt("Car8UnLocked") == 1)
        {
            GameObject.Find("Engine8").transform.tag = "unlocked";
            GameObject.Find("Pickup6x6").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car9UnLocked") == 1)
        {
            GameObject.Find("Engine9").transform.tag = "unlocked";
            GameObject.Find("Boxmmer").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car10UnLocked") == 1)
        {
            GameObject.Find("Engine10").transform.tag = "unlocked";
            GameObject.Find("BoxCrawler").transform.tag = "unlocked";
        }
        if (PlayerPrefs.GetInt("Car11UnLocked") == 1)
        {
            GameObject.Find("Engine11").transform.tag = "unlocked";
            GameObject.Find("ATV").transform.tag = "unlocked";
        }

        if (PlayerPrefs.GetInt("Car12UnLocked") == 1)
        {
            GameObject.Find("Engine12").transform.tag = "unlocked";
            GameObject.Find("HeavyCrawler").transform.tag = "unlocked";
        }
    }

    /// <summary>
    /// Requires the lists filled by Start. GetFloat returns 0 for a missing key, so unsaved sliders
    /// start at 0; for example, i = 0 reads EngineSlide1 into engineSlider[0].
    /// </summary>
    public void LocalSaveData2()
    {
        for (int i = 0; i < 12; i++)
        {
            engineSlider[i].value = PlayerPrefs.GetFloat("EngineSlide" + (i + 1));
            batterySlider[i].value = PlayerPrefs.GetFloat("BatterySlide" + (i + 1));
            tiresSlider[i].value = PlayerPrefs.GetFloat("TireSlide" + (i + 1));
            ChasisSlider[i].value = PlayerPrefs.GetFloat("ChasisSlide" + (i + 1));
            SusupensionSlider[i].value = PlayerPrefs.GetFloat("SusupensionSlide" + (i + 1));
        }

   
    }
   

}
