// The mission start screen, the round, power-ups, pause, Escape and the belt's visuals, with the rules
// by level that they rest on.
using System.Collections.Generic;
using System.Linq;
using NeocortexData;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in this class drive the round through the host's typed commands and read the belt, boxes
/// and candies straight from the engine's active objects.
/// </summary>
public class RoundTests : Play
{
	/// <summary>
	/// Lists only active objects, since hidden ones stay in the engine's list.
	/// </summary>
	static IEnumerable<GameObject> ShownTagged (string tag) => Engine.Objects.Where (o => o.activeInHierarchy && o.tag == tag);

	[Fact]
	public void MissionStartShowsLevelAndTargetSlidesInAndNextStartsTheRoundWithGameMusic ()
	{
		Start (3);
		ToMenu ();
		Run ("click Play", "wait 0.1");
		// The mission title begins left of centre and reaches x 0, to one decimal, within a
		// second.
		Assert.True (Shown ("MissionTitle").transform.position.x < 0);
		Run ("wait 1");
		Assert.Equal (0, Shown ("MissionTitle").transform.position.x, 1);
		Assert.Equal ("3", Text ("Level"));
		// Level 3 has a score target of 330 and, being a normal level, no combo target.
		Assert.Equal ("330", Text ("Target"));
		Assert.Null (Shown ("TargetCombos"));
		Run ("click StartNext", "wait 0.1");
		Assert.Equal ("Main", Scene);
		Assert.Null (Shown ("MissionStart"));
		Assert.Equal ("GameBG", Music);
		Assert.Equal ("60", Text ("Time"));
	}

	[Fact]
	public void EveryFourthLevelIsABonusLevelShowingTargetCombosAndScore ()
	{
		Start (4);
		ToMissionStart ();
		// Level 4 is level type 2, a bonus level. Its labels use the "combox" and "scorex"
		// prefixes in place of the mission title.
		Assert.Equal (2, GameManeger.Get_Level_Type ());
		Assert.NotNull (Shown ("BonusLevelTitle"));
		Assert.Null (Shown ("MissionTitle"));
		Assert.Equal ("combox4", Text ("TargetCombos"));
		Assert.Equal ("scorex340", Text ("Target"));
	}

	[Fact]
	public void MissionStartMainMenuReturnsToTheMenuWithItsMusic ()
	{
		Start (3);
		ToMissionStart ();
		Run ("click StartMenu", "wait 0.1");
		Assert.Equal ("MenuScreen", Scene);
		// Contains and DoesNotContain are used because Music may list several playing sources.
		Assert.Contains ("MenuScreenSound", Music);
		Assert.DoesNotContain ("GameBG", Music);
	}

	/// <summary>
	/// Each row pairs a level with its score and combo targets: 12 gives 420 and 6, 25 gives 460
	/// and 8, 40 gives 500 and 10.
	/// </summary>
	[Theory]
	[InlineData (12, 420, 6)]
	[InlineData (25, 460, 8)]
	[InlineData (40, 500, 10)]
	public void TargetsFollowTheLevelBand (int level, int score, int combos)
	{
		Start (level);
		ToMissionStart ();
		Assert.Equal (score, GameManeger.TargetScore);
		Assert.Equal (combos, GameManeger.Target_Combos);
	}

	[Fact]
	public void RoundCountsDownPlacesShuffledBoxesAndASwipedCandyScoresTenAndACombo ()
	{
		ToRound ();
		Assert.Equal (60, Manager.GameOverTimer);
		// Belt speed is 0.16 at level 1; the other tests show 0.17 at level 2 and 0.19 at level 4.
		Assert.Equal (0.16f, GameManeger.Speed, 3);
		var boxes = ShownTagged ("CandyBoxes").ToList ();
		Assert.Equal (6, boxes.Count);
		// Six boxes across two candy types, each at its own position, so the shuffle never stacks
		// two boxes on one spot.
		Assert.Equal (new[] { "Type1", "Type2" }, boxes.Select (b => b.transform.parent.tag).Distinct ().OrderBy (t => t));
		Assert.Equal (6, boxes.Select (b => (b.transform.position.x, b.transform.position.y)).Distinct ().Count ());
		Run ("wait 2");
		Assert.Equal ("58", Text ("Time"));
		// Swipe waits for a candy near the centre just above a box of its type, then touches,
		// drags and releases. One sorted candy scores ten and counts one combo.
		Assert.True (Swipe ());
		Assert.Equal (10, CandyEach.Score);
		Assert.Equal (1, CandyEach.Combos);
		Run ("wait 0.1");
		Assert.Equal ("10", Text ("Score"));
		// The belt texture offset equals time × speed wrapped into [0, 1), checked to four places.
		Assert.Equal (Mathf.Repeat (Time.time * GameManeger.Speed, 1), Shown ("Belt").GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex").y, 4);
		Assert.Equal (1, Shown ("Face").GetComponent<Animator> ().GetInteger ("FaceAnim"));
	}

	[Fact]
	public void CandiesOfLevelPlusOneTypesSpawnAtTheLevelsInterval ()
	{
		Start (2);
		ToRound ();
		var spawns = new List<float> ();
		// Each frame with a candy at the spawn height of 2.5 is recorded. The first two records
		// sit 1.6 seconds apart at level 2, and three candy types appear.
		for (int frame = 0; frame < 8 * 60; frame++, Engine.Step ())
			if (Engine.Objects.Any (o => o.activeInHierarchy && o.tag == "Candy" && o.transform.position.y == 2.5f)) spawns.Add (Time.time);
		Assert.Equal (1.6f, spawns [1] - spawns [0], 1);
		Assert.All (ShownTagged ("Candy"), c => Assert.Contains (c.transform.parent.tag, new[] { "Type1", "Type2", "Type3" }));
		Assert.Equal (0.17f, GameManeger.Speed, 3);
	}

	[Fact]
	public void ACandyOffTheScreenSendsTheBeltBackUpAndClearsCombos ()
	{
		ToRound ();
		Assert.True (Swipe ());
		// Once a candy leaves the screen the belt runs back up: combos clear, the machine
		// animation stops, and the face switches to state 2.
		Until (() => CandyEach.isMoveUp);
		Assert.Equal (0, CandyEach.Combos);
		Run ("wait 0.1");
		Assert.Equal (0, Shown ("Machine").GetComponent<Animator> ().speed);
		Assert.Equal (2, Shown ("Face").GetComponent<Animator> ().GetInteger ("FaceAnim"));
		float offset = Shown ("Belt").GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex").y;
		Run ("wait 0.1");
		// While moving up, the offset runs backward at three times the belt speed, so it differs
		// from the value a tenth of a second earlier.
		Assert.Equal (Mathf.Repeat (-Time.time * GameManeger.Speed * 3, 1), Shown ("Belt").GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex").y, 4);
		Assert.NotEqual (offset, Shown ("Belt").GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex").y);
		Until (() => !CandyEach.isMoveUp);
		Run ("wait 0.1");
		// After the belt settles, the machine animation runs at ten times the belt speed.
		Assert.Equal (GameManeger.Speed * 10, Shown ("Machine").GetComponent<Animator> ().speed, 4);
	}

	[Theory]
	[InlineData (4, false)]
	[InlineData (5, true)]
	public void BombsComeOnFiveSecondMarksFromLevelFive (int level, bool bombs)
	{
		Start (level);
		ToRound ();
		bool seen = false;
		// Twenty seconds spans several five-second marks, enough for a bomb to show from level 5
		// and none at level 4.
		for (int frame = 0; frame < 20 * 60; frame++, Engine.Step ()) seen |= ShownTagged ("Bomb").Any ();
		Assert.Equal (bombs, seen);
	}

	[Fact]
	public void ABombTouchedThenDraggedLevelOntoABoxBlasts ()
	{
		Start (5);
		ToRound ();
		GameObject bomb = null, box = null;
		// A bomb below 2.4 has left its spawn point. The box must be within 0.3 vertically, and
		// the wait allows up to 40 seconds.
		Until (() => !CandyEach.isMoveUp && (bomb = ShownTagged ("Bomb").FirstOrDefault (b => b.transform.position.y < 2.4f)) != null
			&& (box = ShownTagged ("CandyBoxes").FirstOrDefault (b => System.Math.Abs (b.transform.position.y - bomb.transform.position.y) < 0.3f)) != null, 40);
		Run ("touch " + bomb.name);
		// The drag keeps the current mouse height and moves only to the box's screen x, a level
		// drag onto it.
		Run ("drag " + Camera.main.WorldToScreenPoint (box.transform.position).x + " " + Input.mousePosition.y);
		Assert.NotNull (Shown ("BombBlast"));
		Assert.False (bomb.activeSelf);
	}

	[Fact]
	public void TheClockPlaysInTheLastFiveSeconds ()
	{
		ToRound ();
		// At six seconds left the clock is still idle; 1.1 seconds later both it and the time
		// label animate.
		Until (() => Manager.GameOverTimer == 6, 60);
		Assert.False (Shown ("Clock").GetComponent<Animation> ().isPlaying);
		Run ("wait 1.1");
		Assert.True (Shown ("Clock").GetComponent<Animation> ().isPlaying);
		Assert.True (Shown ("Time").GetComponent<Animation> ().isPlaying);
	}

	[Fact]
	public void PowerUpsStartAtOneEachAndShowTheirCountsByLevel ()
	{
		Start (3);
		ToRound ();
		// Counts show as "1X" for Sweep but "X1" for belt stop. Belt stop is hidden at level 3 and
		// shown at level 4.
		Assert.Equal ("1X", Text ("SweepCount"));
		Assert.Null (Shown ("BeltStop"));
		Start (4);
		ToRound ();
		Assert.Equal ("X1", Text ("BeltStopCount"));
		Assert.Equal (1, Saved ("NumberOfTimeFreeze"));
	}

	[Fact]
	public void SweepGathersTheCandiesOnTheBeltAndPaysTenEach ()
	{
		Start (3);
		ToRound ();
		Until (() => ShownTagged ("Candy").Count () >= 2);
		// Sweep spends its one use, stops the belt and gathers between 2 and 18 candies. Two
		// seconds on, each gathered candy has added ten to the score and the gift label, and none
		// is left.
		Run ("click Sweep", "wait 0.5");
		Assert.Equal (0, Saved ("NumberOfCandyAnimation"));
		Assert.Equal (0, GameManeger.Speed);
		int gathered = CandyEach.NumOfcandiesAtCircularOption;
		Assert.InRange (gathered, 2, 18);
		Run ("wait 2");
		Assert.Equal (10 * gathered, CandyEach.Score);
		Assert.Equal ("+" + 10 * gathered, Text ("GiftScore"));
		Assert.Empty (ShownTagged ("Candy"));
	}

	[Fact]
	public void BeltStopStopsTheBeltForThreeSeconds ()
	{
		Start (4);
		ToRound ();
		// Belt stop holds speed at 0 at 2.9 seconds and restores the level-4 speed by 3.1.
		Run ("click BeltStop", "wait 0.1");
		Assert.Equal (0, GameManeger.Speed);
		Assert.Equal (0, Saved ("BeltOption_number"));
		Run ("wait 2.8");
		Assert.Equal (0, GameManeger.Speed);
		Run ("wait 0.2");
		Assert.Equal (0.19f, GameManeger.Speed, 3);
	}

	[Fact]
	public void TouchingPauseStopsTimeAndMusicAndItsButtonsResumeRestartOrLeave ()
	{
		ToRound ();
		// Pause needs a touch and release rather than a click. It sets time scale to 0, stops
		// music and requests a bottom banner.
		Run ("touch PauseButton", "release");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("", Music);
		Assert.NotNull (Shown ("PauseScreen"));
		Assert.Equal ("onPauseMenuG Neocortex_Bottom", Neocortex.Requests.Last ());
		Run ("click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("GameBG", Music);
		Assert.Null (Shown ("PauseScreen"));
		// Restart from pause brings time scale back to 1 and a full 60-second clock.
		Run ("wait 3", "touch PauseButton", "release", "click PauseRestart", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("60", Text ("Time"));
		Run ("touch PauseButton", "release", "click PauseMenu");
		Assert.Equal ("MenuScreen", Scene);
		Assert.Contains ("MenuScreenSound", Music);
	}

	[Fact]
	public void EscapeInTheRoundReturnsToTheMenuWithItsMusic ()
	{
		ToRound ();
		// Escape during the round leads straight to the menu with its music.
		Run ("key escape");
		Assert.Equal ("MenuScreen", Scene);
		Assert.Equal ("MenuScreenSound", Music);
	}

	[Fact]
	public void ViewportCameraFitsBetweenItsMarkers ()
	{
		ToRound ();
		var camera = Shown ("UICamera").GetComponent<Camera> ();
		// The UI camera's viewport occupies the top 12 percent of the screen, from 0.88 up, with
		// orthographic size 0.12.
		Assert.Equal (0.88f, camera.rect.y, 3);
		Assert.Equal (0.12f, camera.rect.height, 3);
		Assert.Equal (0.12f, camera.orthographicSize, 3);
	}
}
