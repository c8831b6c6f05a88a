/*
 * Plays this object's sound after waitsecond seconds, then after timer seconds enables the Camera
 * on cutScene and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CutScript3 : MonoBehaviour 
{
	public GameObject cutScene;
	public float timer;
	float count = 0;
	public float waitsecond;
	
	void Start()
	{
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfx");
		StartCoroutine(SoundPlay());
		if(PlayerPrefs.GetInt("soundOff")>0)
		{
			GetComponent<AudioSource>().mute = true;
		}
		else
		{
			GetComponent<AudioSource>().mute = false;
		}
		
	}
	void Update () 
	{
		// count sums scaled frame time, so with timer 3 the switch fires on the first frame where
		// more than three seconds have passed.
		count +=1*Time.deltaTime;
		if(count>timer)
		{
			cutScene.GetComponent<Camera>().enabled = true;
			Destroy(gameObject);
		}
	}
	
	IEnumerator SoundPlay()
	{
		yield return new WaitForSeconds(waitsecond);
		transform.gameObject.audio.Play();
		
	}
}
