using UnityEngine;

/// <summary>
/// Turns the machine-gun camera while gun aim is on.
/// </summary>
public class SmoothRotationScript : MonoBehaviour
{
}
