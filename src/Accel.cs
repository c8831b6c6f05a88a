using UnityEngine;

/// <summary>
/// Acceleration input; backtrun is true while the car is turning back.
/// </summary>
public class Accel : MonoBehaviour
{
	public bool backtrun;
}
