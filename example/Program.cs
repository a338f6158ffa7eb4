/*
 * Builds the scene and drives it by sending Start, Update and OnGUI by name to each object in
 * GameObject.all, in the order the objects were made. The constructor resets the static state that
 * the scripts and engine classes share, so each new Scene starts alike. Act turns an action into a
 * target, a touch, a click or a flag, and then plays frames. State reads the HUD into one line,
 * which Main prints after the start and after each argument.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene that the editor would hold, wires the HUD's fields as
/// its Inspector would, plays frames of 1/30 s, and delivers taps and clicks.
/// </summary>
public class Scene
{
	public const string Actions = "TAG:DISTANCE:HEALTH (a target ahead), zoom, switch, gameover, help, link, N (N frames more)";
	public const string Link = "http://itween.pixelplacement.com";
	// Where the HUD's buttons are tapped on the screen.
	static readonly Vector3 ZoomTap = new Vector3(980, 300, 0), SwitchTap = new Vector3(980, 600, 0);
	public readonly ZoomButtonScript Hud;
	public readonly GameObject Mover, Rotator;
	/// <summary>
	/// Act removes it from GameObject.all before placing the next one, so frames and rays meet only
	/// the latest such target.
	/// </summary>
	GameObject target;

	public Scene()
	{
		// Without this reset, objects, touches or flags left by an earlier Scene in the same
		// process would still get messages, be hit by rays or change the HUD.
		GameObject.all.Clear();
		Input.touches = new Touch[0];
		GUILayout.clicked = null;
		Constants.isGameOver = Constants.ishelpon = Constants.isGameZoom = Constants.isMachineGunSelected = Constants.isCameraSwitch = false;
		Screen.width = 1080;
		Screen.height = 1920;
		Time.deltaTime = 1 / 30f;

		var player = new GameObject("Player");
		player.AddComponent<submarinemovement>();
		player.AddComponent<Boat>();
		Hud = player.AddComponent<ZoomButtonScript>();
		Hud.Player = player;
		Hud.PlayerCamera = Hud.FrontViewCamra = Add<Camera>("FrontViewCamra");
		Hud.FrontViewCamra.gameObject.AddComponent<SmoothRotationScript2>();
		Hud.MachineGunCamera = Add<Camera>("MachineGunCamera");
		Hud.MachineGunCamera.gameObject.AddComponent<SmoothRotationScript>();
		Hud.BackViewCamra = Add<Camera>("BackViewCamra");
		Hud.HUDCamera = Add<Camera>("HUDCamera");
		// This puts the HUD camera far below the other cameras, which stay at the origin. The
		// button spheres on this camera's rays then stay off the rays of those cameras and off
		// targets on the z axis.
		Hud.HUDCamera.transform.position = new Vector3(0, -10000, 0);
		Button("ZoomButton", ZoomTap);
		Hud.SwitchWeapon = Button("SwitchWeapon", SwitchTap);
		Hud.SwitchWeapon.AddComponent<SpriteRenderer>();
		Hud.JoyStick = new GameObject("JoyStick");
		Hud.ZoomImage = new GameObject("ZoomImage");
		Hud.FireButton = new GameObject("FireButton");
		Hud.CrossHairMachineGun = new GameObject("CrossHairMachineGun");
		Hud.CrossHairImage = Add<SpriteRenderer>("CrossHairImage").gameObject;
		Hud.EnemyHealthBackdround = new GameObject("EnemyHealthBackdround");
		// This object holds two transforms: the one its constructor added, which transform
		// returns, and this RectTransform, which GetComponent<RectTransform> finds. The bar's
		// scale is read from the RectTransform.
		Hud.EnemyHealthBar = Add<RectTransform>("EnemyHealthBar").gameObject;
		Hud.EnemyHealth = Add<Text>("EnemyHealth");
		Hud.EnemyDistanceText = Add<Text>("EnemyDistanceText");
		Hud.CrossHairRed = new Sprite { name = "red" };
		Hud.CrossHairGreen = new Sprite { name = "green" };
		Hud.SwitchWeaponGun = new Sprite { name = "gun" };
		Hud.SwitchWeaponMissile = new Sprite { name = "missile" };
		Mover = Add<MoveSample>("MoveSample").gameObject;
		Rotator = Add<RotateSample>("RotateSample").gameObject;
		Add<SampleInfo>("SampleInfo");

		Each("Start");
		Each("Update");
		Each("OnGUI");
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>A button of the HUD: a sphere where the ray of its tap point goes.</summary>
	GameObject Button(string tag, Vector3 tap)
	{
		// For ZoomTap at 60 degrees, scale is tan 30° / 960, about 0.000601, so direction is
		// (0.265, -0.397, 1), of length 1.108. Normalised and multiplied by ten, this puts the
		// sphere near (2.39, -10003.58, 9.03), on the ray through that screen point.
		var ray = Hud.HUDCamera.ScreenPointToRay(tap);
		var button = new GameObject(tag) { tag = tag };
		button.transform.position = ray.origin + ray.direction * 10;
		button.AddComponent<SphereCollider>().radius = .5f;
		return button;
	}

	static void Each(string method)
	{
		// The list is copied first, so objects made during a message don't break the loop.
		foreach (var gameObject in GameObject.all.ToList())
			gameObject.SendMessage(method);
	}

	static void Touch(Vector3 position, TouchPhase phase) => Input.touches = new[] { new Touch { position = position, phase = phase } };

	/// <summary>Carries out one action and plays one frame; false, doing nothing, for one it can't read.</summary>
	public bool Act(string action)
	{
		var parts = action.Split(':');
		if (parts.Length == 3 && int.TryParse(parts[1], out int distance) && int.TryParse(parts[2], out int health))
		{
			GameObject.all.Remove(target);
			target = new GameObject(parts[0]) { tag = parts[0] };
			target.transform.position = new Vector3(0, 0, distance);
			target.AddComponent<SphereCollider>().radius = 50;
			target.AddComponent<EnemyHealthScript>().Health = health;
		}
		else if (action == "zoom" || action == "switch")
		{
			// The tap is Began for one Update pass, then Stationary for the closing frame, so it
			// begins only once. Zoom and switch therefore play two frames.
			Touch(action == "zoom" ? ZoomTap : SwitchTap, TouchPhase.Began);
			Each("Update");
			Touch(Input.touches[0].position, TouchPhase.Stationary);
		}
		else if (action == "gameover")
			Constants.isGameOver = !Constants.isGameOver;
		else if (action == "help")
			Constants.ishelpon = !Constants.ishelpon;
		else if (action == "link")
		{
			// It is set for one OnGUI pass only, so GUILayout.Button returns true once, for the
			// button whose text is Link.
			GUILayout.clicked = Link;
			Each("OnGUI");
			GUILayout.clicked = null;
		}
		else if (int.TryParse(action, out int frames) && frames >= 0)
			for (int i = 0; i < frames; i++)
				Each("Update");
		else
			return false;
		Each("Update");
		Input.touches = new Touch[0];
		return true;
	}

	public string State(string action)
	{
		var distance = Hud.EnemyDistanceText;
		// colour reports anything but exact red as white, even the default all-zero colour.
		// crossHair is empty when no sprite is set.
		return $"action={action} front={Hud.FrontViewCamra.enabled} back={Hud.BackViewCamra.enabled} gun={Hud.MachineGunCamera.enabled} hud={Hud.HUDCamera.enabled}"
			+ $" fov={Hud.FrontViewCamra.fieldOfView} joystick={Hud.JoyStick.activeSelf} fire={Hud.FireButton.activeSelf}"
			+ $" switch={Hud.SwitchWeapon.activeSelf}:{Hud.SwitchWeapon.GetComponent<SpriteRenderer>().sprite.name} zoomImage={Hud.ZoomImage.activeSelf}"
			+ $" gunCrossHair={Hud.CrossHairMachineGun.activeSelf} backdrop={Hud.EnemyHealthBackdround.activeSelf}"
			+ $" distance=\"{distance.text}\" colour={(distance.color.Equals(Color.red) ? "red" : "white")}"
			+ $" crossHair={Hud.CrossHairImage.GetComponent<SpriteRenderer>().sprite?.name} health=\"{Hud.EnemyHealth.text}\""
			+ $" bar={Hud.EnemyHealthBar.GetComponent<RectTransform>().localScale.x}"
			+ $" submarinemovement={Hud.Player.GetComponent<submarinemovement>().enabled} boat={Hud.Player.GetComponent<Boat>().enabled}"
			+ $" smooth={Hud.MachineGunCamera.GetComponent<SmoothRotationScript>().enabled} smooth2={Hud.FrontViewCamra.GetComponent<SmoothRotationScript2>().enabled}"
			+ $" mover={Mover.transform.position.x:0.###} rotator={Rotator.transform.eulerAngles.x:0.###}";
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		var scene = new Scene();
		Console.WriteLine(scene.State("start"));
		foreach (var action in args)
			Console.WriteLine(scene.Act(action) ? scene.State(action) : $"can't read {action}; actions: {Scene.Actions}");
	}
}
