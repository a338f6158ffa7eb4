using UnityEngine;

/// <summary>
/// Drives the player's boat; off while zoomed.
/// </summary>
public class Boat : MonoBehaviour
{
}
