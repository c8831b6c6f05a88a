/*
 * Handles the player's crash into objects tagged "Ground" or "particle". In single player, a crash
 * hides this object, drops a ragdoll that the camera follows, plays the death sound and hides the
 * game UI. The first crash then shows the resume panel; later crashes set the static end flags and
 * show the statistics. In multiplayer, a crash sends the player back to the lobby. Update moves
 * this collider forward on local z while the car is flipped, the level is complete or the car is
 * airborne, and AudioStop freezes the game a second after a crash.
 */
using UnityEngine;
public class GameEndScript : Photon.MonoBehaviour {

    public GameData GameEnd;
    public GameObject uiobjects;
    public GameObject fuel;
    public AudioSource playerdeathSound;

    public InstantiateOpponentCars end;
    private GameObject mainCamera = null;
    /// <summary>
    /// Static flags are shared with other scripts; Start clears them because statics keep their
    /// values when a scene reloads.
    /// </summary>
    public static bool gameEnd = false;
    public static bool anubiSoundoff = false;
	public float puffyposition = 0;
    private Vector3 intialposition;
	/// <summary>
	/// Counts the frames the offset condition has held, so the offset is added only on the first
	/// frame and does not build up.
	/// </summary>
	private int backCount = 0;
	private Accel accel = null;
    private PauseScript pause;
    private bool InAirvalue = false;
    /// <summary>
    /// Counts single-player crashes: a value of 1 means the first crash and higher values mean a
    /// later one.
    /// </summary>
    public static int playerdie = 0;
    private DistancebetweenPlayers playersDistance;
    private AndroidAdMobBannerInterstitial adds;
    private GameObject ResumeGamePanel;

    void Awake()
    {
        ResumeGamePanel = GameObject.Find("ResumeGameAgain");
        // GameObject.Find only returns active objects, so the panel is found while still active
        // and then hidden.
        ResumeGamePanel.SetActive(false);
    }

    void Start()
    {
        adds = GameObject.FindGameObjectWithTag("Add").GetComponent<AndroidAdMobBannerInterstitial>();
        gameEnd = false;
        anubiSoundoff = false;
		accel = GameObject.Find("accel").GetComponent<Accel>();
        pause = GameObject.Find("Pause").GetComponent<PauseScript>();
        mainCamera = GameObject.Find("Main Camera");
        end = GameObject.Find("StaticGameObject").GetComponent<InstantiateOpponentCars>();
        playersDistance = GameObject.Find("StaticGameObject").GetComponent<DistancebetweenPlayers>();
        playerdeathSound = GameObject.Find("Player Death").GetComponent<AudioSource>();
        uiobjects = GameObject.Find("UIObjects");
        fuel = GameObject.Find("FuelLow");
        if (!multiplayerScript.MultiPlayer)
        {
            // GameEnd is assigned only in single player, and only the single-player crash branch
            // reads it.
            GameEnd = GameObject.FindGameObjectWithTag("Player").GetComponent<GameData>();
        }
       
        // Saved so Update can restore the collider once the offset condition ends.
        intialposition = transform.localPosition;
        
    }

    public void AirTime(bool Inair)
    {
        InAirvalue = Inair;
    }

    void Update()
    {
        // For example, with puffyposition 2 and a starting z of 0, z becomes 2 on the first frame
        // and stays 2; when the condition clears, z returns to 0.
        if (accel.backtrun || pause.LevelComplete1 || InAirvalue)
        {
            backCount = backCount + 1;
            if (backCount == 1)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + puffyposition);
            }
        }
        else
        {
            backCount = 0;
            transform.localPosition = intialposition;
        }
        
    }
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Ground" || other.gameObject.tag=="particle")
		{
            if (!multiplayerScript.MultiPlayer)
            {
                playerdie = playerdie + 1;
                if (playerdie == 1)
                {

                    // A deactivated object gets no more trigger events, so the later-crash branch
                    // runs only if this object is made active again.
                    gameObject.SetActive(false);
                    // The ragdoll appears 2 units above the car, and its child at index 1 becomes
                    // the camera target and rigidbody.
                    GameObject rag = Instantiate(GameEnd.Ragdoll, transform.parent.position + new Vector3(0, 2, 0), Quaternion.identity) as GameObject;
                    mainCamera.GetComponent<CarSmoothFollow>().target = rag.transform.GetChild(1).gameObject;
                    mainCamera.GetComponent<CarSmoothFollow>().parentRigidbody1 = rag.transform.GetChild(1).rigidbody;
                    playerdeathSound.Play();
                    uiobjects.SetActive(false);
                    fuel.SetActive(false);
                    ResumeGamePanel.SetActive(true);
                    Invoke("AudioStop", 1f);
                    pause.StoreHighScore();
                   
                }
                // Second and later crashes end the run and show the statistics; the banner is
                // skipped once "remove_ads" is bought, which its consume saves as "removeadds".
                if (playerdie > 1)
                {
                    if (PlayerPrefs.GetInt("removeadds") != 1)
                    {
                        adds.ShowBanner();
                    }
                    GameEndScript.gameEnd = true;
                    GameEndScript.anubiSoundoff = true;
                    GameData.Playerfall = true;
                    gameObject.SetActive(false);
                    GameObject rag = Instantiate(GameEnd.Ragdoll, transform.parent.position + new Vector3(0, 2, 0), Quaternion.identity) as GameObject;
                    mainCamera.GetComponent<CarSmoothFollow>().target = rag.transform.GetChild(1).gameObject;
                    mainCamera.GetComponent<CarSmoothFollow>().parentRigidbody1 = rag.transform.GetChild(1).rigidbody;
                    playerdeathSound.Play();
                    uiobjects.SetActive(false);
                    fuel.SetActive(false);
                    GameEnd.stats.SetActive(true);
                    Invoke("AudioStop", 1f);
                    pause.StoreHighScore();
                }
            }
            else
            {
                anubiSoundoff = true;
                // Multiplayer skips the ragdoll and ends the match for this player at once.
                end.ReturntoLobby();
            }
		}
	}
    void AudioStop()
    {
        Camera.main.transform.GetChild(0).gameObject.SetActive(false);
        Camera.main.transform.GetChild(1).gameObject.SetActive(false);
        Camera.main.transform.GetChild(2).gameObject.SetActive(false);
        // A time scale of 0 stops physics and all time-scaled updates, which freezes the scene
        // behind the panel or the statistics.
        UnityEngine.Time.timeScale = 0;
    }
}
