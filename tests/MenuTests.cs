/*
 * Drives the main menu, level 0, through Play and Host commands and checks the scene that results.
 * Sub-menus slide along z, each mode and the tutorial load their levels, and the sound toggle
 * stores MuteSound and fades its cross. Quit and the credits links show up as lines in
 * Host.Output, and malformed commands each print one line without stopping the run. Play.Level
 * first asserts that Host.Start succeeded and then runs its commands in order, so each command
 * acts on the scene the earlier ones left.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;


public class MenuTests
{
	[Fact]
	public void SubMenusSlideInAndBack ()
	{
		Play.Level ("0", "tap _Solo");
		Assert.Equal (-200, GameObject.Find ("Main_Menu").transform.localPosition.z);
		Assert.Equal (27.44705f, GameObject.Find ("Solo_Menu").transform.localPosition.z);
		// Back puts the main menu at 0 and the solo menu at -200, the place the main menu had
		// moved to.
		Host.Run ("tap _Back_Solo");
		Assert.Equal (0, GameObject.Find ("Main_Menu").transform.localPosition.z);
		Assert.Equal (-200, GameObject.Find ("Solo_Menu").transform.localPosition.z);
		Host.Run ("tap _Credits");
		Assert.Equal (-0.2454376f, GameObject.Find ("Credits_Menu").transform.localPosition.z);
		// Frames shorter than the physics step: a tap whose finger comes down in a frame with no fixed step counts too.
		Play.Level ("0");
		Vector2 solo = Camera.main.WorldToScreenPoint (GameObject.Find ("_Solo").transform.position);
		// The touches are set directly in two 0.01 s steps instead of through a host tap, so Began
		// and Ended each fall in a frame shorter than the physics step.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
			Input.SetTouches (new Touch { phase = phase, position = solo });
			Engine.Step (0.01f);
		}
		Assert.Equal (27.44705f, GameObject.Find ("Solo_Menu").transform.localPosition.z);
	}

	[Theory]
	[InlineData ("_Multi", "_Multi_1v1", 1)]
	[InlineData ("_Solo", "_Solo_medium", 15)]
	public void ChosenModeLoadsItsLevelAfterTheIntro (string menu, string mode, int level)
	{
		Play.Level ("0", "tap " + menu, "tap " + mode);
		// Both modes pass through level 21 first, and skipping it records a LoadLevel call for the
		// chosen level in Host.Output.
		Assert.Equal (21, Application.loadedLevel);
		Host.Run ("tap _Skip_Intro");
		Assert.Contains ("LoadLevel " + level, Host.Output);
	}

	[Fact]
	public void SoundMutesAndComesBack ()
	{
		Play.Level ("0", "tap _Options", "tap _Sound");
		Assert.True (AudioListener.pause);
		Assert.Equal ("true", PlayerPrefs.GetString ("MuteSound"));
		Assert.Equal (1, GameObject.Find ("cross").renderer.material.color.a);
		Host.Run ("tap _Sound");
		Assert.False (AudioListener.pause);
		// Unmuting brings the volume back to 0.25, not 1.
		Assert.Equal (0.25f, AudioListener.volume);
		Assert.Equal (0, GameObject.Find ("cross").renderer.material.color.a);
	}

	[Fact]
	public void TutorialAndBack ()
	{
		Play.Level ("0", "tap _Tuto");
		Assert.Equal (20, Application.loadedLevel);
		Host.Run ("tap _Back_Tuto");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void QuitAndLinks ()
	{
		Play.Level ("0", "tap _Quitter", "tap _Credits", "tap Twitter", "tap LanriVio");
		Assert.Contains ("Quit", Host.Output);
		Assert.Contains ("OpenURL https://twitter.com/ExampleStudio", Host.Output);
		Assert.Contains ("OpenURL http://www.studio.example/", Host.Output);
	}

	[Fact]
	public void TypedMistakesPrintALineEachAndTheHostGoesOn ()
	{
		Play.Level ("1", "wait 1s", "show MothershipVert.bouclier", "drag PlateauJeu1v1/MothershipVert 1 z", "show Time.timeScale");
		// The scene-loaded line comes first, then one line for each bad command. 'wait 1s' fails
		// number parsing, and the show of an instance field gives 'Not a static member'. The drag,
		// whose last argument is not a number, takes index 3. The final show still runs and
		// reports 0, because no fingerprint was tapped.
		Assert.Equal (new[] { "Scene level1 loaded", "Not a number in: wait 1s" }, Host.Output.Take (2));
		Assert.StartsWith ("Not a static member", Host.Output [2]);
		Assert.Equal ("Time.timeScale = 0", Host.Output [4]);
	}
}
