using System.Collections;
using UnityEngine;


/// <summary>
/// Splash screen timer: count grows at four units per second, so a timer of 8 gives a two-second
/// wait before the menu is loaded.
/// </summary>
public class SwitchMainMenu : MonoBehaviour 
{
	public  float count;
	public float timer;
	public GameObject camera;
	void Start ()
	{
		// Billing is wired and the store loaded once, when the game boots.
		Inapppurchases.init();
	}
	void Update () 
	{
		count = count + 1 * Time.deltaTime * 4;
		if(count>timer)
		{
			// The coroutine is started before this object is deactivated; Update cannot run again
			// afterwards, so this fires once.
			StartCoroutine(MainMenuCall());
			this.gameObject.SetActive(false);
			Destroy(camera);
		}
	}
	IEnumerator MainMenuCall()
	{
		// Loaded additively, so the menu scene is added alongside the current scene instead of
		// replacing it.
		yield return Application.LoadLevelAdditiveAsync("MainMenu");
	}
}
