/*
 * Runs the aiming HUD for a zoom mode. Start puts the scene in the unzoomed state. Each frame,
 * Update casts a ray from the screen centre through the player camera, or through the machine-gun
 * camera when the shared Constants.isMachineGunSelected flag is set. A hit on a target tag shows
 * distance and health, with a red crosshair in range. Taps cast through the HUD camera toggle zoom
 * or switch weapons by flipping shared Constants flags and swapping cameras, controls and rotation
 * scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZoomButtonScript : MonoBehaviour
{
	public GameObject EnemyHealthBackdround;
	public GameObject EnemyHealthBar;
	public Text EnemyHealth;
	public Sprite CrossHairRed;
	public Sprite CrossHairGreen;
	public GameObject CrossHairImage;
	public Text EnemyDistanceText;
	public Camera PlayerCamera;
	public GameObject JoyStick;
	public Camera HUDCamera;
	public GameObject ZoomImage;
	/// <summary>
	/// Back view is the unzoomed camera, front view is the zoomed missile aim, and the machine-gun
	/// camera replaces front view while the gun is selected.
	/// </summary>
	public Camera FrontViewCamra, BackViewCamra,MachineGunCamera;
	public GameObject FireButton,SwitchWeapon;
	public GameObject Player;
	public GameObject CrossHairMachineGun;

	public Sprite SwitchWeaponGun;
	public Sprite SwitchWeaponMissile;
	/// <summary>
	/// Set together with FrontViewCamra.fieldOfView: 10 while zoomed, 60 after leaving zoom.
	/// </summary>
	int fov;
	bool isZoom;
	/// <summary>
	/// Distance from the aiming camera to the hit target's origin, recomputed on each frame a
	/// target tag is hit.
	/// </summary>
	float distance;
    // Start is called before the first frame update
    void Start()
    {
		// Same state that leaving zoom restores: only the back view renders, combat controls are
		// hidden and neither aim camera's rotation script runs.
		BackViewCamra.enabled = true;
		FrontViewCamra.enabled = false;
		MachineGunCamera.enabled = false;
		FireButton.SetActive (false);
		SwitchWeapon.SetActive (false);
		SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
		CrossHairMachineGun.SetActive (false);
		FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2> ().enabled = false;
		MachineGunCamera.gameObject.GetComponent<SmoothRotationScript> ().enabled = false;
      
    }

    // Update is called once per frame
    void Update()
    {
		// Screen.width/2 is integer division before the float conversion, so a width of 1081 gives
		// 540.
		float X = Screen.width/2; //x screen coordinate
		float Y = Screen.height/2; //y screen coordinate

		Ray rayForMachineGun;
		// This ray is used only while the machine gun is selected; the player camera ray below
		// serves missile aim.
		rayForMachineGun = MachineGunCamera.ScreenPointToRay (new Vector3(X, Y, 0));
		Ray ray;
		ray = PlayerCamera.ScreenPointToRay (new Vector3 (X, Y, 0));
		Debug.DrawRay (ray.origin, ray.direction * 2000, Color.red);

		// The flag is flipped by the SwitchWeapon tap handler further down. Both branches then run
		// the same target readout, differing only in which camera the ray and distance come from.
		if (!Constants.isMachineGunSelected) {
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				{
					Debug.Log ("check before tag text active");
					// Only these tags count as targets; any other hit clears the readout as a miss
					// does.
					if (hit.collider.tag == "Submarine" ||
					    hit.collider.tag == "Building" ||
					    hit.collider.tag == "FishingBoat" ||
					    hit.collider.tag == "NavyShip" ||
					    hit.collider.tag == "RescueBoat" ||
					    hit.collider.tag == "WoodenBoat" ||
					    hit.collider.tag == "Yacht" ||
					    hit.collider.tag == "Heli") {
						EnemyHealthBackdround.SetActive (true);
						Debug.Log ("check after tag text active");
						// Measures to the hit object's transform position, not the ray's hit
						// point.
						distance = Vector3.Distance (PlayerCamera.transform.position, hit.collider.transform.position);
						// 1300 units or closer counts as in range, so 1300 shows red and 1300.5
						// shows green.
						if (distance <= 1300) {
							EnemyDistanceText.GetComponent<Text> ().color = Color.red;
							CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairRed;

						}  else {
							EnemyDistanceText.GetComponent<Text> ().color = Color.white;
							CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairGreen;
						}
						// The int cast truncates, so a distance of 845.9 shows as 845.
						EnemyDistanceText.text = "Distance:" + (int)distance;
						// The hit target must carry an EnemyHealthScript, which is read here and
						// in the checks below.
						EnemyHealth.text = "Enemy Health:" + hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health + "%";
						// Health at or below 10 hides the backdrop that was shown above for this
						// frame.
						if (hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health <= 10) {
							EnemyHealthBar.GetComponent<RectTransform> ().localScale = new Vector3 (0, 1, 1);
							EnemyHealthBackdround.SetActive (false);
						}
						// Bar width is health over 100, so health 45 gives an x scale of 0.45.
						EnemyHealthBar.GetComponent<RectTransform> ().localScale = new Vector3 (hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health / 100f, 1, 1);
						// Exactly zero replaces the percentage text set above.
						if(hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health ==0) {
							EnemyHealth.text = "Target Destroyed";
						}
					} else {
						EnemyDistanceText.GetComponent<Text> ().color = Color.white;
						EnemyHealthBackdround.SetActive (false);
						CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairGreen;
						EnemyDistanceText.text = "Distance:";
						EnemyHealth.text = "Enemy Health:";
					}
				}
			} else {
				EnemyDistanceText.GetComponent<Text> ().color = Color.white;
				EnemyHealthBackdround.SetActive (false);
				EnemyDistanceText.text = "Distance:";
				EnemyHealth.text = "Enemy Health:";
			}
		} else {
			RaycastHit hit;
			// Mirrors the missile branch, but aims along the machine-gun camera's centre ray.
			if (Physics.Raycast (rayForMachineGun, out hit)) {
				{
					Debug.Log ("check before tag text active");
					if (hit.collider.tag == "Submarine" ||
						hit.collider.tag == "Building" ||
						hit.collider.tag == "FishingBoat" ||
						hit.collider.tag == "NavyShip" ||
						hit.collider.tag == "RescueBoat" ||
						hit.collider.tag == "WoodenBoat" ||
						hit.collider.tag == "Yacht" ||
						hit.collider.tag == "Heli") {
						EnemyHealthBackdround.SetActive (true);
						Debug.Log ("check after tag text active");
						// Distance is taken from the machine-gun camera, so the 1300 range is
						// judged from that viewpoint.
						distance = Vector3.Distance (MachineGunCamera.transform.position, hit.collider.transform.position);
						if (distance <= 1300) {
							EnemyDistanceText.GetComponent<Text> ().color = Color.red;
							CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairRed;
						} else {
							EnemyDistanceText.GetComponent<Text> ().color = Color.white;
							CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairGreen;
						}
						EnemyDistanceText.text = "Distance:" + (int)distance;
						EnemyHealth.text = "Enemy Health:" + hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health + "%";
						if (hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health <= 10) {
							EnemyHealthBar.GetComponent<RectTransform> ().localScale = new Vector3 (0, 1, 1);
							EnemyHealthBackdround.SetActive (false);
						}
						EnemyHealthBar.GetComponent<RectTransform> ().localScale = new Vector3 (hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health / 100f, 1, 1);
						if (hit.collider.gameObject.GetComponent<EnemyHealthScript> ().Health == 0) {
							EnemyHealth.text = "Target Destroyed";
						}
					} else {
						EnemyDistanceText.GetComponent<Text> ().color = Color.white;
						EnemyHealthBackdround.SetActive (false);
						CrossHairImage.GetComponent<SpriteRenderer> ().sprite = CrossHairGreen;
						EnemyDistanceText.text = "Distance:";
						EnemyHealth.text = "Enemy Health:";
					}
				}
			} else {
				EnemyDistanceText.GetComponent<Text> ().color = Color.white;
				EnemyHealthBackdround.SetActive (false);
				EnemyHealth.text = "Enemy Health:";
				EnemyDistanceText.text = "Distance:";
			}

		}
		// Runs every frame, so the joystick and combat buttons stay hidden for as long as game
		// over or help is set.
		if (Constants.isGameOver||Constants.ishelpon) {
			JoyStick.SetActive(false);
			FireButton.SetActive (false);
			SwitchWeapon.SetActive (false);

		}
		// Reshows the buttons while zoomed once neither help nor game over is set, so they follow
		// the zoom state.
		if (!Constants.ishelpon && !Constants.isGameOver && Constants.isGameZoom) {
			FireButton.SetActive (true);
			SwitchWeapon.SetActive (true);
		}
		if (Input.touchCount > 0 )
		{
			Debug.Log ("In touch count ");
			for (int i = 0; i < Input.touchCount; ++i) {

				RaycastHit hit;
				// Each touch is cast through the HUD camera, so on-screen buttons are found by
				// their colliders.
				Ray rayButtonsClick = HUDCamera.ScreenPointToRay (Input.GetTouch (i).position);

				Touch myTouch;
				myTouch = Input.GetTouch (i);
				if (Physics.Raycast (rayButtonsClick, out hit)) {
					// Only the first frame of a touch acts, so holding a finger toggles once.
					if (myTouch.phase == TouchPhase.Began) {
						if (hit.collider.tag == "ZoomButton") {
							{
								// Flips the shared zoom flag; the branch below then applies every
								// camera and control change for the new state.
								Constants.isGameZoom = !Constants.isGameZoom;	
								if (Constants.isGameZoom) {
										
									Debug.Log ("zoooooooooooooooooooommmmmmmmmmmmmmmmeeeeeeeeeeeeeeedddddddddddddd");
									// Zooming stops player movement and hands steering of the
									// front view to its rotation script.
									Player.GetComponent<submarinemovement> ().enabled = false;
									EnemyDistanceText.gameObject.SetActive (true);
									JoyStick.SetActive (false);
									ZoomImage.SetActive (true);
									BackViewCamra.enabled = false;
									FrontViewCamra.enabled = true;
									// The narrow 10-degree field of view is what produces the
									// zoom.
									FrontViewCamra.fieldOfView = 10;
									fov = 10;
									FireButton.SetActive (true);
									SwitchWeapon.SetActive (true);
									CrossHairMachineGun.SetActive (false);
									if (Player) {
										Player.GetComponent<Boat> ().enabled = false;
									}
									FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2> ().enabled = true;
									MachineGunCamera.gameObject.GetComponent<SmoothRotationScript> ().enabled = false;

									// Zoom always starts in missile aim, so the switch icon offers
									// the gun.
									SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
							
								} else {
									// Undoing zoom brings back movement, the joystick and the back
									// view.
									Player.GetComponent<submarinemovement> ().enabled = true;
									EnemyDistanceText.gameObject.SetActive (false);
									EnemyHealthBackdround.SetActive (false);
									// Leaving zoom resets the machine-gun flags so the next zoom
									// starts in missile aim.
									Constants.isMachineGunSelected = false;
									Constants.isCameraSwitch = false;
									Debug.Log ("Coming here in else");
									JoyStick.SetActive (true);
									ZoomImage.SetActive (false);
									// Disables the machine-gun camera as well, since zoom may be
									// left while the gun is selected.
									BackViewCamra.enabled = true;
									FrontViewCamra.enabled = false;
									MachineGunCamera.enabled = false;
									fov = 60;
									FrontViewCamra.fieldOfView = 60;
									FireButton.SetActive (false);
									SwitchWeapon.SetActive (false);
									CrossHairMachineGun.SetActive (false);
									if (Player) {
										Player.GetComponent<Boat> ().enabled = true;
									}
									FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2> ().enabled = false;
									MachineGunCamera.gameObject.GetComponent<SmoothRotationScript> ().enabled = false;

									SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
								}
							}
						}
						// The switch button's object is inactive outside zoom, so this is reached
						// only while zoomed. isMachineGunSelected follows isCameraSwitch and
						// decides which camera Update aims from on the next frame.
						if (hit.collider.tag == "SwitchWeapon") {
							Constants.isCameraSwitch = !Constants.isCameraSwitch;
							if (Constants.isCameraSwitch) {
								Constants.isMachineGunSelected = true;
								FrontViewCamra.enabled = false;
								MachineGunCamera.enabled = true;
								ZoomImage.SetActive (false);
								FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2> ().enabled = false;
								MachineGunCamera.gameObject.GetComponent<SmoothRotationScript> ().enabled = true;
								CrossHairMachineGun.SetActive (true);
								// The icon shows the weapon a press would switch to: missile while
								// the gun is active, gun while missile aim is active.
								SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponMissile;
							} else {
								Constants.isMachineGunSelected = false;
								FrontViewCamra.enabled = true;
								MachineGunCamera.enabled = false;
								ZoomImage.SetActive (true);
								FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2> ().enabled = true;
								MachineGunCamera.gameObject.GetComponent<SmoothRotationScript> ().enabled = false;
								CrossHairMachineGun.SetActive (false);
								SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
							}
						}
					}
				}

			}
		}

	}
}
