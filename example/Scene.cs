// The host's part for one level, as Unity would do it: the garage scene, the frame loop, and the
// player's triggers, button clicks and animation events, read from typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Tool names; each gets a button named "btn" plus the tool, hidden by the hide-tools click and
	/// bound to the PickObjects method of that name.
	/// </summary>
	static readonly string[] tools = { "screwDriver", "torqueWrench", "sprayGun", "wrench", "hammer", "airBlower", "waterPipe" };
	/// <summary>
	/// Objects that Get leaves inactive when it first makes them.
	/// </summary>
	static readonly string[] startOff = { "busCamera", "newCamera", "RHeadLight", "LHeadLight", "newbus", "smoke", "dust",
		"fixEngine", "fillAmountImage", "waterSpray", "InsideCollider" };
	/// <summary>
	/// Objects that Get gives a Renderer with a texture named dirtyTexture, so a texture change
	/// shows up in the facts.
	/// </summary>
	static readonly string[] renderers = { "bus4", "bus8", "hood", "frontDoor8", "backDoor8", "bus81", "backDoor81", "frontDoor81Door" };
	/// <summary>
	/// Number of spot colliders made for each level, indexed by level - 1.
	/// </summary>
	static readonly int[] spots = { 12, 4, 12, 2, 1, 8, 7, 3 };
	/// <summary>
	/// Maps a spot collider's name to the pickable part made as its child; each distinct part also
	/// gets a "Hand" object under the player.
	/// </summary>
	static readonly Dictionary<string, string> parts = new Dictionary<string, string> {
		{ "Collider1.2", "RTire" }, { "Collider1.4", "RTire" }, { "Collider1.8", "LTire" }, { "Collider1.10", "LTire" },
		{ "Collider3.2", "RHeadLight" }, { "Collider3.4", "RHeadLight" }, { "Collider3.8", "LHeadLight" }, { "Collider3.10", "LHeadLight" },
		{ "Collider6.1", "RMirror" }, { "Collider6.3", "RMirror" }, { "Collider6.5", "LMirror" }, { "Collider6.7", "LMirror" },
		{ "Collider7.3", "SteeringWheel" }, { "Collider7.5", "SteeringWheel" } };
	// The player's clips and the event each calls; Pick<Tool> calls Btn<Tool>Animation
	static readonly Dictionary<string, string> clips = new Dictionary<string, string> {
		{ "Pick", "Pick" }, { "Drop", "Drop" }, { "TyreScrew", "TyreScrew" }, { "Screw", "TyreScrew" }, { "SprayPaint", "SprayPaint" },
		{ "OpenDoor", "FrontDoorOpen" }, { "StandAirBlowing", "BlowingEnd" }, { "LayDown", "OnEngineFix" } };
	/// <summary>
	/// Objects of the last scene built, destroyed when the next one is made.
	/// </summary>
	static List<GameObject> loaded = new List<GameObject> ();

	readonly List<GameObject> objects = new List<GameObject> ();
	readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	/// <summary>
	/// Keyed by command word and button name, as "press fixEngine".
	/// </summary>
	readonly Dictionary<string, UnityAction> presses = new Dictionary<string, UnityAction> ();
	readonly TextWriter output;
	readonly GameObject player, panel;
	readonly Animator anim;
	/// <summary>
	/// Last reported facts per object, at the same index as in objects.
	/// </summary>
	string[][] facts;
	/// <summary>
	/// Objective count as last reported.
	/// </summary>
	int objectives;

	public Scene (int level, bool switchingTest, TextWriter output)
	{
		foreach (GameObject old in loaded)
			UnityEngine.Object.Destroy (old);
		loaded = objects;
		this.output = output;
		Application.productName = "Bus Garage";
		// A fixed frame time, so "wait 1" gives 1 / 0.02 = 50 frames.
		Time.deltaTime = 0.02f;

		player = Add ("player0");
		GamePlay gamePlay = Script<GamePlay> (player);
		PickObjects pickObjects = Script<PickObjects> (player);
		anim = player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody> ();
		foreach (string part in parts.Values.Distinct ())
			Add (part + "Hand", player).tag = part + "Hand";
		FollowCamera follow = Script<FollowCamera> (Get ("mainCamera"));
		follow.target = player.transform;

		// Fills each public field of the player's two scripts by its type: the shared Animator,
		// the scripts themselves, a texture named after the field, or an object from Get.
		foreach (MonoBehaviour script in new MonoBehaviour[] { gamePlay, pickObjects })
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (type == typeof (Animator))
					field.SetValue (script, anim);
				else if (type == typeof (GamePlay) || type == typeof (PickObjects))
					field.SetValue (script, player.GetComponent (type));
				else if (type == typeof (Texture))
					field.SetValue (script, new Texture { name = field.Name });
				else if (type == typeof (GameObject) || type.IsSubclassOf (typeof (Component)))
				{
					// Field names are used as object names, except bbtnAction, which reads
					// btnAction, and any field starting insideCollider, which all share
					// InsideCollider.
					GameObject go = Get (field.Name == "bbtnAction" ? "btnAction" : field.Name.StartsWith ("insideCollider") ? "InsideCollider" : field.Name);
					field.SetValue (script, type == typeof (GameObject) ? go : go.GetComponent (type));
				}
			}

		GameObject table = Add ("ColliderTable");
		table.tag = "ColliderTable";
		table.AddComponent<BoxCollider> ();
		// For level 2, (i + 1) / 2 gives Collider2.1, 2.1, 2.2, 2.2, so commands reach the first
		// active one of each pair; other levels number 1 to the count.
		for (int i = 1; i <= spots [level - 1]; i++)
		{
			GameObject spot = Add ("Collider" + level + "." + (level == 2 ? (i + 1) / 2 : i));
			spot.AddComponent<BoxCollider> ();
			if (parts.TryGetValue (spot.name, out string name))
			{
				GameObject part = Add (name, spot);
				part.tag = "PickableObject";
				part.AddComponent<BoxCollider> ();
				part.AddComponent<CapsuleCollider> ();
			}
		}

		GameObject driver = Add ("player1");
		driver.SetActive (false);
		panel = new GameObject ("levelCompletePanel");
		panel.SetActive (false);
		GameManager manager = Script<GameManager> (Add ("GameManager"));
		// Set before the Awake pass below, which reads it to pick the level's objective count.
		manager.CurrentLevel = level;
		manager.players = new[] { player, driver };
		manager.levelCompletePanel = panel;
		Script<NotificationScript> (Add ("NotificationScript")).Notifications = new[] {
			"A bus is waiting at the garage", "Your tools miss you, mechanic", "Come back and fix the next bus" };
		if (switchingTest)
			Script<SwitchingTest> (Add ("SwitchingTest"));

		// The inspector's wiring of the buttons
		Click ("btnPick", pickObjects.BtnPick);
		Click ("btnDrop", pickObjects.BtnDrop);
		Click ("btnShowTools", pickObjects.BtnShowTools, () => Get ("btnDropTool").SetActive (true));
		Click ("btnDropTool", pickObjects.BtnNoTools);
		Click ("btnHideTools", () =>
		{
			foreach (string button in tools.Select (tool => "btn" + tool).Append ("btnDropTool").Append ("btnHideTools"))
				Get (button).SetActive (false);
			Get ("btnShowTools").SetActive (true);
		});
		foreach (string tool in tools)
			Click ("btn" + tool, (UnityAction)Delegate.CreateDelegate (typeof (UnityAction), pickObjects, "btn" + tool, true));
		presses ["press fixEngine"] = gamePlay.EngineFixWithButtonDown;
		presses ["release fixEngine"] = gamePlay.EngineFixWithButtonUp;

		// Every Awake runs before any Start, each in the order the scripts were added.
		foreach (MonoBehaviour script in scripts)
			Send (script, "Awake");
		foreach (MonoBehaviour script in scripts)
			Send (script, "Start");
		foreach (KeyValuePair<int, string> notification in LocalNotification.Scheduled)
			output.WriteLine ("notification " + notification.Key + ": " + notification.Value);
		// Baseline snapshot, so the first Report prints only what commands change.
		facts = objects.Select (Facts).ToArray ();
		objectives = GameManager.Instance.Objectives;
	}

	public GameObject Find (string name)
	{
		return objects.Find (go => go.name == name);
	}

	public void Run (string line)
	{
		// Splits off the first word only, so the name may hold spaces; a blank line gives no words
		// and returns below without a report.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words [1] : "";
		// Only an object active in the hierarchy can be the target; with duplicate names, the
		// first such one wins.
		GameObject target = objects.Find (go => go.name == name && go.activeInHierarchy);
		switch (words.FirstOrDefault ())
		{
		case null:
			return;
		case "enter":
		case "exit":
			// Sends the trigger message for the spot's own collider, then for the collider of each
			// direct child, such as a part sitting on the spot.
			if (!target || !target.GetComponent<Collider> ())
				output.WriteLine ("no active spot " + name);
			else
				foreach (Component other in Enumerable.Range (0, target.transform.childCount)
					.Select (i => target.transform.GetChild (i).GetComponent<Collider> ()).Prepend (target.GetComponent<Collider> ()))
					if (other)
						ToPlayer (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
			break;
		case "click":
			Button button = target ? target.GetComponent<Button> () : null;
			if (button && button.interactable)
				button.onClick.Invoke ();
			else
				output.WriteLine ("no active, interactable button " + name);
			break;
		case "press":
		case "release":
			// The target only needs to be active; the action comes from presses, not from a
			// Button.
			if (target && presses.TryGetValue (words [0] + " " + name, out UnityAction press))
				press ();
			else
				output.WriteLine ("no active button to " + words [0] + ": " + name);
			break;
		case "event":
			if (!ToPlayer (name))
				output.WriteLine ("no animation event " + name);
			break;
		case "wait":
			if (float.TryParse (name, out float seconds))
				for (int frame = 0; frame < Math.Round (seconds / Time.deltaTime); frame++)
					Frame ();
			else
				output.WriteLine ("wait takes seconds, not " + name);
			break;
		default:
			output.WriteLine ("unknown command " + words [0] + ": enter, exit, click, press, release, event or wait");
			break;
		}
		// Every command but a blank line ends with a report, even one that failed.
		Report ();
	}

	// Update, then the clips of the triggers set on the player's Animator, then LateUpdate
	void Frame ()
	{
		foreach (MonoBehaviour script in Running ())
			Send (script, "Update");
		// Each trigger is consumed once and stands in for its clip's event: the clips table names
		// the event, otherwise it is "Btn" plus the text after the first four letters plus
		// "Animation", so PickWrench calls BtnWrenchAnimation.
		foreach (string trigger in anim.triggers.ToArray ())
		{
			anim.triggers.Remove (trigger);
			ToPlayer (clips.TryGetValue (trigger, out string clipEvent) ? clipEvent : "Btn" + trigger.Substring (4) + "Animation");
		}
		foreach (MonoBehaviour script in Running ())
			Send (script, "LateUpdate");
	}

	MonoBehaviour[] Running ()
	{
		// A copy, so scripts switched on or off during a pass keep this pass's list.
		return scripts.Where (s => s.enabled && s.gameObject.activeInHierarchy).ToArray ();
	}

	void Report ()
	{
		GameObject message = Find ("message");
		// Remove both consumes the Message trigger and tells whether it was set, so each message
		// prints once.
		if (message.GetComponent<Animator> ().triggers.Remove ("Message"))
			output.WriteLine ("message: " + message.GetComponent<Text> ().text);
		string[][] now = objects.Select (Facts).ToArray ();
		// Prints only the facts that are new since the last report, such as "off" for an object
		// that was "on".
		for (int i = 0; i < now.Length; i++)
			foreach (string fact in now [i].Except (facts [i]))
				output.WriteLine (objects [i].name + " " + fact);
		facts = now;
		// Prints the count only when it has changed, and "level complete" once the panel is
		// showing.
		if (objectives != GameManager.Instance.Objectives)
		{
			objectives = GameManager.Instance.Objectives;
			output.WriteLine ("objectives: " + objectives);
			if (panel.activeSelf)
				output.WriteLine ("level complete");
		}
	}

	static string[] Facts (GameObject go)
	{
		// A destroyed object tests false here.
		if (!go)
			return new[] { "destroyed" };
		List<string> facts = new List<string> { go.activeSelf ? "on" : "off" };
		Renderer renderer = go.GetComponent<Renderer> ();
		if (renderer)
			facts.Add ("texture " + renderer.material.mainTexture?.name);
		Light light = go.GetComponent<Light> ();
		if (light)
			facts.Add (light.enabled ? "enabled" : "disabled");
		Animator animator = go.GetComponent<Animator> ();
		if (animator)
			facts.Add ("Animator " + (animator.enabled ? "enabled" : "disabled"));
		return facts.ToArray ();
	}

	// Like Unity's messages: calls the method, public or not, on each of the player's scripts that has it
	bool ToPlayer (string method, params object[] args)
	{
		bool found = false;
		// Works on a copy, so the scripts list can change during a call.
		foreach (MonoBehaviour script in scripts.Where (s => s.gameObject == player).ToArray ())
			found |= Send (script, method, args);
		return found;
	}

	static bool Send (MonoBehaviour script, string method, params object[] args)
	{
		// Looks up the method by name on the script's own type, public or private; when there is
		// no such method, nothing is called and false is returned.
		MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		info?.Invoke (script, args);
		return info != null;
	}

	void Click (string button, params UnityAction[] calls)
	{
		foreach (UnityAction call in calls)
			Get (button).GetComponent<Button> ().onClick.AddListener (call);
	}

	T Script<T> (GameObject go) where T : MonoBehaviour, new()
	{
		T script = go.AddComponent<T> ();
		scripts.Add (script);
		return script;
	}

	GameObject Add (string name, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		objects.Add (go);
		return go;
	}

	// The object a script field names, made on first use with what the scripts get from it
	GameObject Get (string name)
	{
		// An existing object is returned as it is; the setup below happens only on the first call
		// for a name.
		GameObject go = Find (name);
		if (go)
			return go;
		go = Add (name);
		if (name.StartsWith ("btn"))
			go.AddComponent<Button> ();
		if (renderers.Contains (name))
			go.AddComponent<Renderer> ().material.mainTexture = new Texture { name = "dirtyTexture" };
		switch (name)
		{
		case "message":
			go.AddComponent<Text> ();
			go.AddComponent<Animator> ();
			break;
		case "fillAmountImage":
			go.AddComponent<Image> ();
			Add ("fill", go).AddComponent<Image> ();
			break;
		case "playerControls":
			go.AddComponent<CanvasGroup> ();
			break;
		case "l1":
		case "r1":
			go.AddComponent<Light> ().enabled = false;
			break;
		case "frontDoor4":
		case "frontDoor":
			go.AddComponent<Animator> ().enabled = false;
			break;
		case "InsideCollider":
		case "bus5":
			go.AddComponent<BoxCollider> ();
			break;
		case "frontDoor81":
			// Makes the door first, then hangs it under frontDoor81.
			Get ("frontDoor81Door").transform.parent = go.transform;
			break;
		case "newbus":
			Add ("newbusBody", go).AddComponent<MeshRenderer> ();
			break;
		case "bus8":
			go.transform.parent = Add ("bus8Parent").transform;
			break;
		}
		// Start-off names, buttons, objects named original… and Hand objects start inactive; all
		// others start active.
		go.SetActive (!startOff.Contains (name) && !name.StartsWith ("btn") && !name.StartsWith ("original") && !name.EndsWith ("Hand"));
		return go;
	}
}
