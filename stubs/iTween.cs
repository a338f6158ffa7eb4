// A small working replacement of the iTween tweening library, which no registry here serves: only
// what the samples call. Hash, and MoveBy and RotateBy along x with the keys easeType
// (easeInOutExpo, easeInOutBack), loopType pingPong and delay; a tween takes 1 s.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate, pingPong;
	float start, amount, delay, elapsed;
	string easeType;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves the target by x units.</summary>
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, false);

	/// <summary>Rotates the target by x whole turns on the x axis.</summary>
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		var tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.start = rotate ? target.transform.eulerAngles.x : target.transform.position.x;
		tween.amount = Convert.ToSingle(args["x"]) * (rotate ? 360 : 1);
		tween.easeType = (string)args["easeType"];
		tween.pingPong = (string)args["loopType"] == "pingPong";
		tween.delay = Convert.ToSingle(args["delay"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed - delay;
		if (t < 0)
			return;
		// pingPong runs to the end in 1 s, back in the next, and so on.
		t = pingPong ? 1 - Math.Abs(t % 2 - 1) : Math.Min(t, 1);
		float x = start + amount * Ease(t);
		if (rotate)
			transform.eulerAngles = new Vector3(x, transform.eulerAngles.y, transform.eulerAngles.z);
		else
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case "easeInOutExpo":
				if (t <= 0 || t >= 1)
					return t;
				return t < .5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 20 * t)) / 2;
			case "easeInOutBack":
				const float s = 1.70158f * 1.525f;
				return t < .5f
					? (float)Math.Pow(2 * t, 2) * ((s + 1) * 2 * t - s) / 2
					: ((float)Math.Pow(2 * t - 2, 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2;
			default:
				return t;
		}
	}
}
