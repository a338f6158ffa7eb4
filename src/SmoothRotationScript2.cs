using UnityEngine;

/// <summary>
/// Turns the front camera while missile aim is on.
/// </summary>
public class SmoothRotationScript2 : MonoBehaviour
{
}
