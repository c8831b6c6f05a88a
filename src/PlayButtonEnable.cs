using UnityEngine;

/// <summary>
/// Each frame, turns on the play collider once this object's x position is at or below 700, and
/// turns on garage and settings whenever modepanel is active; it never turns them back off.
/// </summary>
public class PlayButtonEnable : MonoBehaviour{
	
	public BoxCollider Play;
	public BoxCollider garage;
	public BoxCollider settings;
	public GameObject modepanel;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(this.gameObject.transform.position.x<=700){
			Play.enabled=true;
		}
		if(modepanel.activeSelf){
			garage.enabled = true;
			settings.enabled = true;
		}
	}
}
