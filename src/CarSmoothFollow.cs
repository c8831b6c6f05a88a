using UnityEngine;

/// <summary>
/// Race camera: keeps height above and distance behind its target each frame.
/// </summary>
public class CarSmoothFollow : MonoBehaviour
{
	public GameObject target;
	public Rigidbody parentRigidbody1;
	public float height = 3;
	public float distance = 6;

	void Update ()
	{
		if(target != null)
		{
			transform.position = target.transform.position + new Vector3(0, height, -distance);
		}
	}
}
