using UnityEngine;

/// <summary>
/// Turned on when the player returns to the lobby to wait for an opponent.
/// </summary>
public class WaitingforPlayer : MonoBehaviour
{
}
