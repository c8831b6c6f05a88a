/*
 * Spawns the saved car prefab on scene load, swaps cars when one is chosen, saves the choice and
 * restores the saved scroll position of the car list.
 */
using UnityEngine;

public class Instantiateingcars : MonoBehaviour {

	public GameObject[] Cars;

	private int carNum;
	public static int CarIndex;


	public UIPanel ScrollviewPanel;

	void Awake()
	{
		// With no saved value GetInt returns 0, so the first prefab in Cars is spawned.
		carNum = PlayerPrefs.GetInt ("Cars");
		Instantiate (Cars [carNum]);
		PlayerPrefs.SetInt ("Cars", carNum);
		}

	void Start()
	{
		// The saved position is used only when both values are non-zero, and defaults are used
		// only when both are zero; if just one is zero, the panel keeps its scene position.
		if(PlayerPrefs.GetFloat("Scrollview") != 0 && PlayerPrefs.GetFloat("Offset") != 0)
		{
			ScrollviewPanel.gameObject.transform.localPosition = new Vector3 (PlayerPrefs.GetFloat ("Scrollview"), ScrollviewPanel.gameObject.transform.localPosition.y, ScrollviewPanel.gameObject.transform.localPosition.z);
			ScrollviewPanel.clipOffset = new Vector2 (PlayerPrefs.GetFloat ("Offset"),0);
		}
		if(PlayerPrefs.GetFloat("Scrollview") == 0 && PlayerPrefs.GetFloat("Offset") == 0)
		{
			ScrollviewPanel.gameObject.transform.localPosition = new Vector3 (335, ScrollviewPanel.gameObject.transform.localPosition.y, ScrollviewPanel.gameObject.transform.localPosition.z);
			ScrollviewPanel.clipOffset = new Vector2 (-347,0);
		}
	}

	public void CarInstaniate(int carNum)
	{
		// Removes the current car by its "Player" tag before spawning the chosen one, so only one
		// car stays in the scene.
		Destroy (GameObject.FindGameObjectWithTag ("Player"));

		Instantiate (Cars [carNum]);

		PlayerPrefs.SetInt ("Cars", carNum);
		CarIndex = carNum;
		PlayerPrefs.SetInt ("CarIndex",carNum);
	}
}
