/*
 * Every Awake keeps the screen from sleeping. Only the first Awake in an app run plays the bundled
 * movie full screen with cancel-on-input and deactivates this object; the static flag stops
 * replays.
 */
using UnityEngine;

public class andriodvideo : MonoBehaviour {

    public static bool playVideo;
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (!playVideo)
        {
            Handheld.PlayFullScreenMovie("CARD_BOARD_CAR_RACING_VIDEO.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
            gameObject.SetActive(false);
            playVideo = true;
        }
    }
	// Use this for initialization
	void Start () {
	
	}
}
