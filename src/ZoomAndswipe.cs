/*
 * Shows the object named Swipe for timer seconds and then activates zoom. The same script runs on
 * both objects, which share static flags. The first Zoom to start destroys swipe, removes itself
 * after three seconds and sets both flags, so later Swipe objects hide at once.
 */
using UnityEngine;

public class ZoomAndswipe : MonoBehaviour {

    public float count;
    public float timer;
    public GameObject zoom;
    public GameObject swipe;
    public static bool once;
    public static bool once1;
    // Use this for initialization
	void Start () {
        if (gameObject.name == "Zoom" && !once)
        {
            Destroy(swipe);
            Destroy(gameObject , 3);
            once = true;
            once1 = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.name == "Swipe" && !once1)
        {
            count = count + 1 * Time.deltaTime;
            if (count > timer)
            {
                gameObject.SetActive(false);
                zoom.SetActive(true);
            }
        }
        else if (gameObject.name == "Swipe")
        {
            gameObject.SetActive(false);
        }
	}
}
