/*
 * Plays each level's intended command sequence through a Scene that prints into one shared
 * StringWriter, then checks the scene's objects, the printed messages and GameManager's remaining
 * objectives. Load builds a fresh Scene for a level, and Play clears the writer, runs the commands
 * in order and returns only what they printed. The static helpers build the recurring moves:
 * taking a tool from the table, handing it back, acting at a spot, and picking up or dropping a
 * part. GameManager.Instance, PickObjects.whichToolInHand and LocalNotification.Scheduled are
 * static, so each test reads them right after its own play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the scenes, which share the scripts' static state, play one at a time
public class GameTests
{
	readonly StringWriter output = new StringWriter ();
	Scene scene;

	void Load (int level, bool switchingTest = false)
	{
		scene = new Scene (level, switchingTest, output);
	}

	// Plays the commands and returns what they printed
	string Play (params string[][] steps)
	{
		// Without this, text printed by Load or by an earlier Play would leak into the returned
		// string and satisfy Contains checks falsely.
		output.GetStringBuilder ().Clear ();
		foreach (string command in steps.SelectMany (step => step))
			scene.Run (command);
		return output.ToString ();
	}

	/// <summary>
	/// The wait of one second lets the hand-over finish: right after the click the tool is not yet
	/// in hand, as the table test shows.
	/// </summary>
	static string[] Tool (string tool) => new[] { "enter ColliderTable", "click btnShowTools", "click btn" + tool, "wait 1", "exit ColliderTable" };
	/// <summary>
	/// Dropping the tool needs no wait: the table test sees the tool back on the table straight
	/// after the click.
	/// </summary>
	static readonly string[] NoTool = { "enter ColliderTable", "click btnShowTools", "click btnDropTool", "exit ColliderTable" };
	static readonly string[] MoveInside = { "enter InsideCollider", "click btnAction" };
	static string[] Action (string spot) => new[] { "enter " + spot, "click btnAction", "wait 1" };
	static string[] Pick (string spot) => new[] { "enter " + spot, "click btnPick", "wait 1", "exit " + spot };
	static string[] Drop (string spot) => new[] { "enter " + spot, "click btnDrop", "wait 1", "exit " + spot };

	// Levels 1 and 3: unscrew, swap the part, screw, on the right then on the left
	static string[][] Swap (int level, string tool)
	{
		// Concatenating the spot number gives names like "Collider1." + 1 = "Collider1.1", so one
		// Swap walks spots 1 to 12, taking the tool up again before spots 1, 6 and 12.
		string spot = "Collider" + level + ".";
		return new[] { Tool (tool), Action (spot + 1), NoTool, Pick (spot + 2), Drop (spot + 3), Pick (spot + 4), Drop (spot + 5),
			Tool (tool), Action (spot + 6), Action (spot + 7), NoTool, Pick (spot + 8), Drop (spot + 9), Pick (spot + 10), Drop (spot + 11),
			Tool (tool), Action (spot + 12) };
	}

	/// <summary>
	/// activeSelf, not activeInHierarchy, so an object under an inactive parent can still read as
	/// on.
	/// </summary>
	bool On (string name) => scene.Find (name).activeSelf;

	/// <summary>
	/// Throws if the object has no Renderer or its material has no texture, which fails the test.
	/// </summary>
	string TextureOf (string name) => scene.Find (name).GetComponent<Renderer> ().material.mainTexture.name;

	void AssertComplete (string played)
	{
		Assert.Equal (0, GameManager.Instance.Objectives);
		Assert.Contains ("level complete", played);
	}

	[Fact]
	public void Level1FitsBothTyres ()
	{
		Load (1);
		string played = Play (Swap (1, "torqueWrench"));
		Assert.True (On ("originalRTire") && On ("originalLTire"));
		AssertComplete (played);
	}

	[Fact]
	public void Level2ShowsTheNewBusOnTheFourthSpray ()
	{
		Load (2);
		Play (Tool ("sprayGun"), Action ("Collider2.1"), Action ("Collider2.1"), Action ("Collider2.2"));
		Assert.True (On ("bus"));
		string played = Play (Action ("Collider2.2"));
		Assert.True (!On ("bus") && On ("newbus"));
		AssertComplete (played);
	}

	[Fact]
	public void Level3FitsAndLightsBothHeadlights ()
	{
		Load (3);
		string played = Play (Swap (3, "screwDriver"));
		Assert.True (On ("originalRHeadLight") && On ("originalLHeadLight") && On ("RHeadLight") && On ("LHeadLight"));
		Assert.True (scene.Find ("r1").GetComponent<Light> ().enabled && scene.Find ("l1").GetComponent<Light> ().enabled);
		AssertComplete (played);
	}

	[Fact]
	public void Level4OpensTheDoorAndCleansTheSeats ()
	{
		Load (4);
		string played = Play (Tool ("airBlower"), Action ("Collider4.1"), MoveInside, Action ("Collider4.2"));
		Assert.True (scene.Find ("frontDoor4").GetComponent<Animator> ().enabled);
		Assert.Equal ("cleanTexture", TextureOf ("bus4"));
		AssertComplete (played);
	}

	[Fact]
	public void Level5FixesTheEngine ()
	{
		Load (5);
		string played = Play (Tool ("wrench"), Action ("Collider5.1"), new[] { "press fixEngine", "wait 3", "event OilFill" });
		Assert.Contains ("message: Engine Fixed", played);
		AssertComplete (played);
	}

	[Fact]
	public void Level6SwapsBothMirrors ()
	{
		Load (6);
		string played = Play (Pick ("Collider6.1"), Drop ("Collider6.2"), Pick ("Collider6.3"), Drop ("Collider6.4"),
			Pick ("Collider6.5"), Drop ("Collider6.6"), Pick ("Collider6.7"), Drop ("Collider6.8"));
		Assert.True (On ("originalRMirror") && On ("originalLMirror"));
		AssertComplete (played);
	}

	[Fact]
	public void Level7SwapsTheSteeringWheel ()
	{
		Load (7);
		string played = Play (Tool ("screwDriver"), Action ("Collider7.1"), MoveInside, Action ("Collider7.2"), NoTool,
			Pick ("Collider7.3"), Drop ("Collider7.4"), Pick ("Collider7.5"), Drop ("Collider7.6"), Tool ("screwDriver"), Action ("Collider7.7"));
		Assert.True (On ("originalSteeringWheel"));
		AssertComplete (played);
	}

	[Fact]
	public void Level8ShinesTheBusAfterTwoWashesThenHandsOverToTheDriver ()
	{
		Load (8);
		Play (Tool ("waterPipe"), Action ("Collider8.1"), new[] { "wait 8" }, Action ("Collider8.2"), new[] { "wait 8" });
		Assert.Equal ("newTexture", TextureOf ("bus8"));
		Assert.False (On ("player1"));
		Play (new[] { "wait 2" });
		Assert.Equal ("cleanTexture", TextureOf ("bus81"));
		Assert.True (On ("busCamera") && On ("player1") && !On ("player0"));
		Assert.Equal (1, GameManager.Instance.Objectives);
	}

	[Fact]
	public void TheTableHandsEachToolAndTakesItBack ()
	{
		Load (1);
		Play (new[] { "enter ColliderTable", "click btnShowTools" });
		foreach (string tool in new[] { "screwDriver", "torqueWrench", "sprayGun", "wrench", "hammer", "airBlower", "waterPipe" })
		{
			Play (new[] { "click btn" + tool });
			// btnhammer stands for the other tool buttons: while a hand-over runs, they do not
			// respond.
			Assert.False (scene.Find ("btnhammer").GetComponent<Button> ().interactable);
			Play (new[] { "wait 1" });
			Assert.True (On (tool + "Hand") && !On (tool));
			// The last argument ignores case, so a tool name stored in another case still passes.
			Assert.Equal (tool, PickObjects.whichToolInHand, true);
		}
		Play (new[] { "click btnDropTool" });
		Assert.True (!On ("waterPipeHand") && On ("waterPipe"));
		Assert.Equal ("", PickObjects.whichToolInHand);
	}

	[Fact]
	public void MessagesGuideThePlayer ()
	{
		Load (1);
		Assert.Contains ("message: Pick The Tool", Play (new[] { "enter Collider1.1" }));
		Play (Tool ("hammer"));
		Assert.Contains ("message: Wrong Tool, Pick Torque Wrench", Play (new[] { "enter Collider1.1" }));
		Assert.Contains ("message: Drop The Tool At The Table", Play (new[] { "enter Collider1.2" }));
		Assert.Contains ("message: Detach The Tyre First", Play (new[] { "enter Collider1.3" }));
	}

	[Fact]
	public void AUsedSpotIsGone ()
	{
		Load (1);
		// Entering and leaving Collider1.6 without acting keeps it; only the action at Collider1.1
		// uses a spot up.
		Play (Tool ("torqueWrench"), new[] { "enter Collider1.6", "exit Collider1.6" }, Action ("Collider1.1"));
		Assert.True (On ("Collider1.6"));
		Assert.Contains ("no active spot Collider1.1", Play (Action ("Collider1.1")));
		// Level 1 reaches zero after the twelve steps of Swap, so one step done leaves eleven.
		Assert.Equal (11, GameManager.Instance.Objectives);
	}

	[Fact]
	public void ReleasingTheEngineButtonEarlyEmptiesTheBar ()
	{
		Load (5);
		Play (Tool ("wrench"), Action ("Collider5.1"), new[] { "press fixEngine", "wait 1", "release fixEngine", "wait 3" });
		// Releasing after one of the three seconds drops the bar back to 0 instead of holding it
		// part filled.
		Assert.Equal (0, scene.Find ("fill").GetComponent<Image> ().fillAmount);
		// The failed press leaves two objectives open, where the full run in Level5FixesTheEngine
		// reaches zero.
		Assert.Equal (2, GameManager.Instance.Objectives);
	}

	[Fact]
	public void TheSceneSchedulesTheDailyReminder ()
	{
		// Scheduled is static, so entries from earlier scenes are cleared first or Assert.Single
		// could fail.
		LocalNotification.Scheduled.Clear ();
		Load (2);
		string[] texts = scene.Find ("NotificationScript").GetComponent<NotificationScript> ().Notifications;
		// Contains accepts any of the script's texts, so the test does not rest on which one was
		// chosen; the format follows the stub: id 1, shown in 3600 s, repeated every 86400 s.
		Assert.Contains (LocalNotification.Scheduled [1], texts.Select (text => "Bus Garage: " + text + " (in 3600 s, every 86400 s)"));
		Assert.Single (LocalNotification.Scheduled);
	}

	[Fact]
	public void SwitchingTestActivatesTheDriver ()
	{
		Load (3, true);
		// A wait of 0.02 s is enough for the switching test to hand control to the driver.
		Play (new[] { "wait 0.02" });
		Assert.True (On ("player1") && !On ("player0"));
	}
}
