/*
 * Plays this object's sound after waitsecond seconds, then after timer seconds activates cutScene
 * and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CutScript : MonoBehaviour 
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
		count +=1*Time.deltaTime;
		if(count>timer)
		{
			cutScene.SetActive(true);
			// Destroying here stops the switch from repeating and also ends SoundPlay, so no sound
			// plays if timer is below waitsecond.
			Destroy(gameObject);
		}
	}
	
	IEnumerator SoundPlay()
	{
		yield return new WaitForSeconds(waitsecond);
		transform.gameObject.audio.Play();
		
	}
}
