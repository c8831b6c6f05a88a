using UnityEngine;

/// <summary>
/// Online mode flag, set by the mode menu before a race loads.
/// </summary>
public class multiplayerScript : MonoBehaviour
{
	public static bool MultiPlayer;
}
