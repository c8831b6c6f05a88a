using UnityEngine;

/// <summary>
/// Sits on the player car: the ragdoll prefab spawned on a crash, the statistics panel shown when
/// the run ends, and whether the player has fallen.
/// </summary>
public class GameData : MonoBehaviour
{
	public GameObject Ragdoll;
	public GameObject stats;
	public static bool Playerfall;
}
