using UnityEngine;

/// <summary>
/// Turns the menu camera around the car while enabled, at speed degrees per second.
/// </summary>
public class OrbitScript : MonoBehaviour
{
	public float speed = 10;

	void Update ()
	{
		Vector3 angles = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(angles.x, angles.y + speed * Time.deltaTime, angles.z);
	}
}
