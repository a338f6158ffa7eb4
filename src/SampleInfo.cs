/*
 * Draws an on-screen text panel about the tween library each frame, with a button that opens its
 * website in the browser.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour
{
	void OnGUI()
	{
        GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");

        // The horizontal group keeps the label and the link button on one row until EndHorizontal
        // closes it.
        GUILayout.BeginHorizontal();
        GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");

        if (GUILayout.Button("http://itween.pixelplacement.com"))
        {
            Application.OpenURL("http://itween.pixelplacement.com");
        }
        GUILayout.EndHorizontal();
	}
}
