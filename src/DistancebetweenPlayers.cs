/*
 * Declares a script with no members, so the engine calls nothing on it.
 */
using UnityEngine;

public class DistancebetweenPlayers : MonoBehaviour
{
}
