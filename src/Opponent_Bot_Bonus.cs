/*
 * In multiplayer, while mainCam is enabled, shows this object's rounded z in the opponent label.
 * It also moves each bonus trigger it touches further ahead.
 */
using UnityEngine;

public class Opponent_Bot_Bonus : MonoBehaviour {
	public float OponentDist;
    public UILabel opponentdist;
    public Camera mainCam;


	// Use this for initialization
	void Start () {
        if (multiplayerScript.MultiPlayer)
        {
            // The label is looked up only in multiplayer, which matches the guard in Update.
            opponentdist = GameObject.Find("opponentdist").GetComponent<UILabel>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(multiplayerScript.MultiPlayer && mainCam.enabled)
        {
		    OponentDist = transform.position.z;
            opponentdist.text = Mathf.Round (OponentDist).ToString ();
        }
	}
	void OnTriggerEnter(Collider other)
	{
		if (multiplayerScript.MultiPlayer && other.gameObject.tag=="BonusTrigger")
		{
            // Sets x and y to 0 and adds 500 to z, so a trigger at z 300 moves to (0, 0, 800).
            other.gameObject.transform.position = new Vector3 (0, 0,other.gameObject.transform.position.z + 500);
		}		

	}
}
