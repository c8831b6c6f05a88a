using UnityEngine;

/// <summary>
/// Pause menu of a race; keeps the best distance reached.
/// </summary>
public class PauseScript : MonoBehaviour
{
	public bool LevelComplete1;

	/// <summary>
	/// The distance is the player car's rounded z, measured as the opponent's is; it is saved only
	/// when it beats the saved one.
	/// </summary>
	public void StoreHighScore()
	{
		int distance = (int)Mathf.Round(GameObject.FindGameObjectWithTag("Player").transform.position.z);
		if(distance > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore", distance);
		}
	}
}
