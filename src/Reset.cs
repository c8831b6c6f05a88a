/*
 * ResetCar returns to the menu by loading the MainMenu scene.
 */
using UnityEngine;

public class Reset : MonoBehaviour
{
	public static bool Accle;

	void Start(){
		
	}
	void Update(){
	}
	public void ResetCar(){
		Application.LoadLevel("MainMenu");
	}
}
