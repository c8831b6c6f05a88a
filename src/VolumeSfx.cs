using UnityEngine;

/// <summary>
/// Drives a dial from a UI slider value between 0 and 1.
/// </summary>
public class VolumeSfx : MonoBehaviour
{
    public UISlider music;
	public GameObject needle;
	public GameObject Slider;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Slider.transform.localScale = new Vector3(music.value,1,1);
		// Converts the 0 to 1 value as if radians to degrees, then scales by 1.75; a full slider
		// turns the needle about 100 degrees clockwise.
		needle.transform.localEulerAngles = new Vector3 (0, 0,-music.value * Mathf.Rad2Deg * 1.75f);
	}
}
