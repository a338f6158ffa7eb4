using UnityEngine;

/// <summary>
/// A target's health, as a percentage.
/// </summary>
public class EnemyHealthScript : MonoBehaviour
{
	public int Health = 100;
}
