/*
 * Each frame, publishes this object as the static opponent car and its rounded z as the static
 * opponent distance. When signed in to Google Play, it also sets the name label.
 */
using UnityEngine;

public class OpponentDistance : MonoBehaviour {
    public static float oponent_distance;
    public static GameObject Opponentcar;
    public UILabel PlayerName;
	// Use this for initialization
	void Start () {
        oponent_distance = 0;
        Opponentcar = null;
	}
	
	// Update is called once per frame
	void Update () {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            PlayerName.text = GooglePlayManager.Instance.player.name;
            if (PhotonNetwork.playerList.Length == 2)
            {
                // With two players connected, the label shows the entry at index 1 instead of the
                // local account name.
                PlayerName.text = PhotonNetwork.playerList[1].name;
            }
            if (GooglePlayManager.Instance.player.icon != null)
            {
                
            }
        }
        
        Opponentcar = this.gameObject;
	// Mathf.Round rounds halves to the even number, so a z of 12.5 gives 12.
	oponent_distance =Mathf.Round (transform.position.z);
	}
}
