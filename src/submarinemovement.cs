using UnityEngine;

/// <summary>
/// Drives the player's submarine; off while zoomed.
/// </summary>
public class submarinemovement : MonoBehaviour
{
}
