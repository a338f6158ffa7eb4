/*
 * Plays the scene frame by frame through Scene.Act and checks the tweens, the info panel's console
 * output, and the HUD's response to targets, taps and game flags. Each test makes a new Scene,
 * since the constructor resets the shared static state. Tests read the HUD's objects directly or
 * through captured output. At 30 frames a second, the frame counts below map to fractions of the
 * tweens' one-second runs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One class, so the tests, which share the scripts' static state, run one at a time. Each scene
// has played one frame of 1/30 s when made; Act plays one more after its action, "N" N more.
public class ScriptTests
{
	[Fact]
	public void MoveSampleMovesTwoUnitsAndBackAfterItsDelay()
	{
		var scene = new Scene();
		scene.Act("0");
		Assert.Equal(0, scene.Mover.transform.position.x);
		// After 18 frames, or 0.6 s, x is at the midpoint, where easeInOutExpo gives exactly one
		// half of 2. Fifteen more frames reach the end, and 30 more, one pingPong second, bring it
		// back.
		scene.Act("15");
		Assert.Equal(1, scene.Mover.transform.position.x, .01);
		scene.Act("14");
		Assert.Equal(2, scene.Mover.transform.position.x, .01);
		scene.Act("29");
		Assert.Equal(0, scene.Mover.transform.position.x, .01);
	}

	[Fact]
	public void RotateSampleOvershootsAQuarterTurnAndComesBack()
	{
		var scene = new Scene();
		// After 18 frames, easeInOutBack has dipped below the start, and at 36 it overshoots the
		// quarter turn of 90 degrees. At 42 it rests on 90, and 15 frames later, half way back, it
		// is at 45, since the ease gives one half at its midpoint.
		scene.Act("16");
		Assert.True(scene.Rotator.transform.eulerAngles.x < 0);
		scene.Act("17");
		Assert.True(scene.Rotator.transform.eulerAngles.x > 90);
		scene.Act("5");
		Assert.Equal(90, scene.Rotator.transform.eulerAngles.x, .01);
		scene.Act("14");
		Assert.Equal(45, scene.Rotator.transform.eulerAngles.x, .1);
	}

	[Fact]
	public void SampleInfoShowsItsPanelAndOpensTheLinkOnceOnAClick()
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			var scene = new Scene();
			Assert.Contains("iTween can spin", output.ToString());
			// The label and the button share one line, joined by a space, which is how GUILayout
			// prints items between BeginHorizontal and EndHorizontal.
			Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit: [" + Scene.Link + "]\n", output.ToString());
			Assert.DoesNotContain("OpenURL", output.ToString());
			scene.Act("link");
			// There is exactly one OpenURL, because the click is seen only in the OnGUI pass of
			// the link action.
			Assert.Single(Regex.Matches(output.ToString(), "OpenURL " + Scene.Link));
		}
		finally
		{
			// The console is restored even on failure, so later tests write to the real console.
			Console.SetOut(console);
		}
	}

	[Fact]
	public void StartShowsTheDrivingView()
	{
		var hud = new Scene().Hud;
		Assert.True(hud.BackViewCamra.enabled);
		Assert.False(hud.FrontViewCamra.enabled || hud.MachineGunCamera.enabled);
		Assert.False(hud.FireButton.activeSelf || hud.SwitchWeapon.activeSelf);
		Assert.Equal("gun", hud.SwitchWeapon.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(hud.FrontViewCamra.GetComponent<SmoothRotationScript2>().enabled || hud.MachineGunCamera.GetComponent<SmoothRotationScript>().enabled);
	}

	/// <summary>
	/// The cases bracket 1300 and 1301, where the expected colour and crosshair change, and a
	/// target tagged Rock leaves the readouts empty. At -900 the target lies behind the camera:
	/// Raycast gets along = 900 and square = 2500, so distance = -900 - 50 = -950 is not ahead, and
	/// no crosshair sprite is set.
	/// </summary>
	[Theory]
	[InlineData("Yacht:1300:45", "Distance:1300", true, "red", "Enemy Health:45%", .45, true)]
	[InlineData("Heli:1301:50", "Distance:1301", false, "green", "Enemy Health:50%", .5, true)]
	[InlineData("NavyShip:900:10", "Distance:900", true, "red", "Enemy Health:10%", .1, false)]
	[InlineData("Submarine:900:0", "Distance:900", true, "red", "Target Destroyed", 0, false)]
	[InlineData("Rock:900:50", "Distance:", false, "green", "Enemy Health:", 1, false)]
	[InlineData("Yacht:-900:50", "Distance:", false, null, "Enemy Health:", 1, false)]
	public void MissileAimReadsOutTheTargetAhead(string target, string distance, bool red, string crossHair, string health, float bar, bool backdrop)
	{
		var scene = new Scene();
		scene.Act(target);
		var hud = scene.Hud;
		Assert.Equal(distance, hud.EnemyDistanceText.text);
		Assert.Equal(red ? Color.red : Color.white, hud.EnemyDistanceText.color);
		Assert.Equal(crossHair, hud.CrossHairImage.GetComponent<SpriteRenderer>().sprite?.name);
		Assert.Equal(health, hud.EnemyHealth.text);
		Assert.Equal(bar, hud.EnemyHealthBar.GetComponent<RectTransform>().localScale.x);
		Assert.Equal(backdrop, hud.EnemyHealthBackdround.activeSelf);
	}

	[Fact]
	public void ZoomButtonTogglesTheZoomedViewOncePerTap()
	{
		var scene = new Scene();
		var hud = scene.Hud;
		scene.Act("zoom");
		Assert.True(hud.FrontViewCamra.enabled && !hud.BackViewCamra.enabled);
		Assert.Equal(10, hud.FrontViewCamra.fieldOfView);
		Assert.False(hud.JoyStick.activeSelf);
		Assert.True(hud.FireButton.activeSelf && hud.SwitchWeapon.activeSelf);
		Assert.False(hud.Player.GetComponent<submarinemovement>().enabled || hud.Player.GetComponent<Boat>().enabled);
		Assert.True(hud.FrontViewCamra.GetComponent<SmoothRotationScript2>().enabled);
		scene.Act("zoom");
		Assert.True(hud.BackViewCamra.enabled && !hud.FrontViewCamra.enabled);
		Assert.Equal(60, hud.FrontViewCamra.fieldOfView);
		Assert.True(hud.JoyStick.activeSelf);
		Assert.False(hud.FireButton.activeSelf || hud.SwitchWeapon.activeSelf);
		Assert.True(hud.Player.GetComponent<submarinemovement>().enabled && hud.Player.GetComponent<Boat>().enabled);
		Assert.False(hud.FrontViewCamra.GetComponent<SmoothRotationScript2>().enabled);
	}

	[Fact]
	public void SwitchWeaponButtonTogglesTheGunView()
	{
		var scene = new Scene();
		var hud = scene.Hud;
		// Before zooming, switch leaves the gun view off.
		scene.Act("switch");
		Assert.False(Constants.isMachineGunSelected || hud.MachineGunCamera.enabled);
		scene.Act("zoom");
		scene.Act("switch");
		AssertGunView(hud);
		// In gun aim the readout comes from the machine-gun camera.
		hud.MachineGunCamera.transform.position = new Vector3(0, 0, 100);
		scene.Act("Heli:1000:30");
		// The expected 900 is the distance from camera to target centre, 1000 - 100. It is not
		// 850, where the ray meets the sphere of radius 50.
		Assert.Equal("Distance:900", hud.EnemyDistanceText.text);
		Assert.Equal("Enemy Health:30%", hud.EnemyHealth.text);
		scene.Act("switch");
		Assert.True(hud.FrontViewCamra.enabled && hud.ZoomImage.activeSelf);
		Assert.False(hud.MachineGunCamera.enabled || hud.CrossHairMachineGun.activeSelf);
		Assert.Equal("gun", hud.SwitchWeapon.GetComponent<SpriteRenderer>().sprite.name);
		// Zooming out from gun aim turns the gun camera off. After zooming in again, one switch
		// brings gun view back.
		scene.Act("switch");
		scene.Act("zoom");
		Assert.False(hud.MachineGunCamera.enabled);
		scene.Act("zoom");
		scene.Act("switch");
		AssertGunView(hud);
	}

	static void AssertGunView(ZoomButtonScript hud)
	{
		Assert.True(hud.MachineGunCamera.enabled && hud.CrossHairMachineGun.activeSelf);
		Assert.False(hud.FrontViewCamra.enabled);
		Assert.Equal("missile", hud.SwitchWeapon.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Theory]
	[InlineData("gameover")]
	[InlineData("help")]
	public void GameOverAndHelpHideTheControlsEvenWhenZoomed(string screen)
	{
		var scene = new Scene();
		var hud = scene.Hud;
		// The flag is toggled before the frame, so the controls are already hidden, and zooming
		// does not bring them back.
		scene.Act(screen);
		Assert.False(hud.JoyStick.activeSelf);
		scene.Act("zoom");
		Assert.False(hud.JoyStick.activeSelf || hud.FireButton.activeSelf || hud.SwitchWeapon.activeSelf);
	}
}
