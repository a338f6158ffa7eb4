/*
 * Rocks its object back and forth about the x axis, with easing.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
