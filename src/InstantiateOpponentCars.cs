/*
 * Sets up the scene in Awake for single player or multiplayer, showing or hiding the matching UI.
 * ReturntoLobby leaves the Photon room, disconnects and resets the player count before loading the
 * main menu.
 */
using UnityEngine;

public class InstantiateOpponentCars : MonoBehaviour {
    public GameObject[] OpponentCars;
    public GameObject returntolobbybutton;
    public GameObject multibg;
    public GameObject opponentdist;
    public GameObject pause;
    public GameObject highscore;
    public GameObject pausebg;
    public static bool returntolobby;


    void Awake()
    {
        returntolobby = false;    
        if(!multiplayerScript.MultiPlayer)
        {
            returntolobbybutton.SetActive(false);
            multibg.SetActive(false);
            opponentdist.SetActive(false);
            // The integer Random.Range excludes its maximum, so with 3 cars it picks index 0, 1 or
            // 2; at least one car is needed.
            OpponentCars[Random.Range(0, OpponentCars.Length)].SetActive(true);
        }
        else
        {
            returntolobbybutton.SetActive(true);
            multibg.SetActive(true);
            opponentdist.SetActive(true);
            pause.GetComponent<UISprite>().enabled = false;
            highscore.SetActive(false);
            pausebg.SetActive(false);
        }
      
    }
	// Use this for initialization
	void Start () {
       
	
	}

    public void ReturntoLobby()
    {
        // The static flag is set before leaving the room so other scripts can see that the player
        // left on purpose.
        returntolobby = true;
        PhotonNetwork.LeaveRoom();
        PhotonNetwork.Disconnect();
        OnAwakeUsePhotonView.NumberofPlayers = 0;
        GetComponent<WaitingforPlayer>().enabled = true;
        
        Application.LoadLevel("MainMenu");
    }

    
}
