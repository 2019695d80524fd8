/*
 * Drives the player's pick-up, drop and tool-selection actions across numbered levels. Trigger
 * contacts record the nearby pickable object. UI buttons then branch on GameManager's CurrentLevel
 * and Objectives to either fire an Animator trigger or call Pick or Drop directly, and those two
 * methods parent, destroy or release the object and raise a flag. Update turns each flag into a
 * per-frame blend of an Animator layer weight, and the end of that blend restores player controls
 * and updates objectInHand. Tool selection runs in two steps: each BtnX method locks input and
 * fires an animation trigger, then the matching BtnXAnimation method swaps the table and hand
 * models and unlocks input.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PickObjects : MonoBehaviour {

	public GamePlay gameplay;
    [Header("Buttons for tools")]
    public GameObject btnShowTools;
    public GameObject btnHideTools;
    public GameObject btnDropTool;
    public GameObject btnscrewDriver;
    public GameObject btntorqueWrench;
    public GameObject btnsprayGun;
    public GameObject btnwrench;
    public GameObject btnhammer;
    public GameObject btnairBlower;
    public GameObject btnwaterPipe;
    [Header("Tools")]
    public GameObject screwDriver;
    public GameObject torqueWrench;
    public GameObject sprayGun;
    public GameObject wrench;
    public GameObject hammer;
    public GameObject airBlower;
    public GameObject waterPipe;
    [Header("Tools in hand")]
    public GameObject screwDriverHand;
    public GameObject torqueWrenchHand;
    public GameObject sprayGunHand;
    public GameObject wrenchHand;
    public GameObject hammerHand;
    public GameObject airBlowerHand;
    public GameObject waterPipeHand;
    /// <summary>
    /// Holds the name of the held tool ("Hammer", "AirBlower", "WaterPipe", "ScrewDriver",
    /// "TorqueWrench", "SprayGun" or "Wrench"), or empty when none is held; because it is static,
    /// every instance shares one value.
    /// </summary>
    public static string whichToolInHand = null;
    /// <summary>
    /// Set by each tool ...Animation method and cleared by BtnNoTools; in level 4 it stops
    /// OnTriggerEnter from recording a pickable object.
    /// </summary>
    public bool toolInHand;
    /// <summary>
    /// Becomes true only when the pick blend finishes and false only when the drop blend finishes;
    /// while it is true, trigger contacts neither record a new object nor offer the tools button.
    /// </summary>
    public bool objectInHand;
    public GameObject tableLook;
	/// <summary>
	/// While either flag is true, Update restarts the matching blend coroutine every frame; each
	/// flag is cleared by its own coroutine once the weight crosses that coroutine's threshold.
	/// </summary>
	private bool pick,drop;
	/// <summary>
	/// Public, so it can be raised from outside this class; it drives layer 2 the same way pick
	/// drives layer 1.
	/// </summary>
	public bool blow;
    public GameObject playerControls;
	public GameObject btnPick, btnDrop;
    /// <summary>
    /// The last pickable object the trigger recorded; nothing in this class resets it, so it keeps
    /// that reference after the object leaves the trigger.
    /// </summary>
    private GameObject obj;
	/// <summary>
	/// Blend weight shared by all three coroutines and, because it is static, by every instance;
	/// layers 1 and 2 are both set from it, so a blow blend starts from wherever the last pick or
	/// drop left it.
	/// </summary>
	private static float currentWeight = 0f;
	public Animator anim;

	void Start()
	{
        // Resets the shared tool name on each start, since a static field keeps its value across
        // scene loads.
        whichToolInHand = string.Empty;
    }

	void Update()
	{
		// Each coroutine applies one blend step and ends after a single yield, so it is this flag,
		// checked every frame, that repeats the step until the coroutine clears it.
		if (pick == true) {
			StartCoroutine (LayerLerpPick ());
		}

		if (drop == true) {
			StartCoroutine (LayerLerpDrop ());
		}

		if (blow == true) {
			StartCoroutine (LayerLerpBlow ());
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Only objects tagged PickableObject count, and only when the hands are empty; levels 1 to
		// 8 record the object, level 4 also requires that no tool is held, and any other level
		// records nothing.
		if (other.CompareTag ("PickableObject") && !objectInHand) {
			switch (GameManager.Instance.CurrentLevel) {
			case 1:
				print ("Something Entered");
				obj = other.gameObject;
				break;
			case 2:
				print ("Something Entered");
				obj = other.gameObject;
				break;
			case 3:
				print ("Something Entered");
				obj = other.gameObject;
				break;
			case 4:
					if (!toolInHand)
					{
						print("Something Entered");
						obj = other.gameObject;
					}else
					{

					}
				break;
			case 5:
				print ("Something Entered");
				obj = other.gameObject;
				break;
            case 6:
				print ("Outside");
				print ("Inside");
                print("Something Entered");
                obj = other.gameObject;
                break;
			case 7:
				print ("Something Entered");
				obj = other.gameObject;
				break;
			case 8:
				print ("Something Entered");
				obj = other.gameObject;
				break;
			default:
				break;
			}
		}
        // Standing at the table with empty hands offers the tool menu, which BtnShowTools then
        // expands.
        if (other.CompareTag("ColliderTable") && !objectInHand)
        {
            btnShowTools.SetActive(true);
        }
    }

	void OnTriggerExit (Collider other)
	{
		// Runs for any collider that leaves, whatever its tag, and hides every action and tool
		// button; obj is left unchanged.
		btnPick.SetActive (false);
		btnDropTool.SetActive (false);
        btnscrewDriver.SetActive(false);
        btntorqueWrench.SetActive(false);
        btnsprayGun.SetActive(false);
        btnwrench.SetActive(false);
        btnhammer.SetActive(false);
        btnairBlower.SetActive(false);
        btnwaterPipe.SetActive(false);
        btnShowTools.SetActive(false);
        btnHideTools.SetActive(false);
    }

	public void BtnPick ()
	{
        // Controls are hidden first; LayerLerpPick restores them once the pick blend finishes.
        TurnPlayerControlsOff();

        // Four level and objective pairs (level 6 with 8 or 4, level 7 with 5 or 2) attach the
        // object at once through Pick; any other case with a recorded object only fires the "Pick"
        // animation trigger and does not call Pick here.
        if (GameManager.Instance.CurrentLevel == 6 && GameManager.Instance.Objectives == 8)
        {
            // The Rigidbody is removed before reparenting so that physics no longer moves the
            // object away from the hand.
            Destroy(obj.GetComponent<Rigidbody>());
            Pick();
            LookAt(obj);
        }else if (GameManager.Instance.CurrentLevel == 6 && GameManager.Instance.Objectives == 4) {
			Destroy (obj.GetComponent<Rigidbody> ());
			Pick ();
			LookAt (obj);
		}else if (GameManager.Instance.CurrentLevel == 7 && GameManager.Instance.Objectives == 5) {
            Debug.Log("Current Objective " + GameManager.Instance.Objectives);
            Destroy(obj.GetComponent<Rigidbody>());
			Pick();
			LookAt(obj);
		}else if (GameManager.Instance.CurrentLevel == 7 && GameManager.Instance.Objectives == 2) {
            Debug.Log("Objective number 2");
            Destroy(obj.GetComponent<Rigidbody>());
			Pick();
			LookAt(obj);
		} else if (obj) {
			Destroy (obj.GetComponent<Rigidbody> ());
			anim.SetTrigger("Pick");
			LookAt (obj);
            print("OBI name is : " + obj.name);
		}
	}

	public void BtnDrop ()
	{
        TurnPlayerControlsOff();
		// Without destroyInDrop, every level only plays the "Drop" animation; with it, the level
		// and objective decide whether to animate toward the part's original position or call Drop
		// directly.
		if (!GamePlay.destroyInDrop) {
			anim.SetTrigger ("Drop");
		}else if (GamePlay.destroyInDrop) {
			// Levels 2, 4 and 5, and any objective not matched below, do nothing beyond the
			// controls hidden above.
			switch (GameManager.Instance.CurrentLevel) {
			case 1:
				if (GameManager.Instance.Objectives == 8) {
						anim.SetTrigger("Drop");
						// GamePlay is looked up on this same GameObject rather than through the
						// gameplay field; the original parts it exposes are used only as targets
						// to face.
						LookAt(gameObject.GetComponent<GamePlay>().originalRTire);
				} else if (GameManager.Instance.Objectives == 2)   {
						anim.SetTrigger("Drop");
						LookAt (gameObject.GetComponent<GamePlay>().originalLTire);
				}
				break;
			case 2:
				break;
			case 3:
				if (GameManager.Instance.Objectives == 8) {
						anim.SetTrigger("Drop");
						LookAt (gameObject.GetComponent<GamePlay>().originalRHeadLight);
				} else if (GameManager.Instance.Objectives == 2) {
						anim.SetTrigger("Drop");
						LookAt (gameObject.GetComponent<GamePlay>().originalLHeadLight);
				}
				break;
			case 5:
				break;
			case 6:
				// Objectives 5 and 1 release the mirror immediately through Drop; any other
				// objective only animates while facing the right mirror.
				if (GameManager.Instance.Objectives == 5) {
					LookAt (gameObject.GetComponent<GamePlay>().originalRMirror);
					Drop();
				} else if (GameManager.Instance.Objectives == 1) {
					LookAt (gameObject.GetComponent<GamePlay>().originalLMirror);
					Drop();
				} else {
					anim.SetTrigger("Drop");
					LookAt (gameObject.GetComponent<GamePlay>().originalRMirror);
				}
				break;
			case 7:
				// Objective 2 releases the steering wheel at once; every other objective only
				// animates toward it.
				if (GameManager.Instance.Objectives == 2) {
					LookAt (gameObject.GetComponent<GamePlay>().originalSteeringWheel);
					Drop ();
				} else {
					anim.SetTrigger("Drop");
					LookAt (gameObject.GetComponent<GamePlay>().originalSteeringWheel);
				}
				break;
			case 8:
				anim.SetTrigger ("Drop");
					LookAt (gameObject.GetComponent<GamePlay>().bus8);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Seven part names get the same treatment: their box and capsule colliders are switched off,
	/// and the part is parented to the GameObject tagged with its name plus "Hand" and snapped to
	/// that transform, so "RMirror" goes to the object tagged "RMirrorHand". Other names are not
	/// moved, yet the pick blend and TaskComplete still follow.
	/// </summary>
	public void Pick ()
	{
        Debug.Log("Object Name " + obj.name);
		if (obj.name == "LTire") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		if (obj.name == "RTire") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		if (obj.name == "RHeadLight") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		if (obj.name == "LHeadLight") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		if (obj.name == "SteeringWheel") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		if (obj.name == "RMirror") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}
		if (obj.name == "LMirror") {
			obj.GetComponent<BoxCollider> ().enabled = false; 
			obj.GetComponent<CapsuleCollider> ().enabled = false;
			GameObject hand = GameObject.FindGameObjectWithTag (obj.name + "Hand");
			obj.transform.parent = hand.transform;
			obj.transform.position = hand.transform.position;
			obj.transform.rotation = hand.transform.rotation;
		}

		// Starts the layer-1 blend through Update and reports the task to GameManager before that
		// blend has finished.
		pick = true;
		GameManager.Instance.TaskComplete ();
	}
	 
	public void Drop()
	{
		// TaskComplete runs before Objectives is read below, so the values matched here are read
		// after that call; BtnDrop, for example, matches objective 5 for the right mirror, while
		// this method matches 4.
		GameManager.Instance.TaskComplete ();
		if (!GamePlay.destroyInDrop) {
			print("esffe " + obj.name);
			// A released object gets its BoxCollider back and a new Rigidbody with mass 999.9 so
			// that physics takes over; the CapsuleCollider switched off in Pick stays off.
			obj.transform.parent = null;
			obj.GetComponent<BoxCollider> ().enabled = true;
			obj.AddComponent<Rigidbody> ();
			obj.GetComponent<Rigidbody> ().mass = 999.9f;
			drop = true;
		}else if (GamePlay.destroyInDrop) {
			// With destroyInDrop set, the held copy is destroyed and, where the level has one, the
			// matching original part is activated in its place.
			switch (GameManager.Instance.CurrentLevel) {
			case 1:

				// Objective 7 restores the right tire and objective 1 the left; any other
				// objective leaves the object in hand with drop still false, so no blend runs.
				if (GameManager.Instance.Objectives == 7) {
					Destroy (obj);
					gameObject.GetComponent<GamePlay>().originalRTire.SetActive (true);
					drop = true;
				} else if (GameManager.Instance.Objectives == 1) {
					Destroy (obj);
					gameObject.GetComponent<GamePlay>().originalLTire.SetActive (true);
					drop = true;
				}
				break;
			case 2:
				break;
			case 3:
					if (GameManager.Instance.Objectives == 7) {
						Destroy (obj);
						gameObject.GetComponent<GamePlay>().originalRHeadLight.SetActive (true);
						drop = true;
					} else if (GameManager.Instance.Objectives == 1) {
						Destroy (obj);
						gameObject.GetComponent<GamePlay>().originalLHeadLight.SetActive (true);
						drop = true;
					}
				break;
			case 5:
				Destroy (obj);
				drop = true;
				break;
			case 6:
				print ("Working Outside");
					// Objective 4 restores the right mirror and objective 0 the left; other
					// objectives leave the mirror held.
					if (GameManager.Instance.Objectives == 4) {
						Destroy (obj);
						gameObject.GetComponent<GamePlay>().originalRMirror.SetActive (true);
						drop = true;
						print ("Working Inside");
					} else if (GameManager.Instance.Objectives == 0) {
						Destroy (obj);
						gameObject.GetComponent<GamePlay>().originalLMirror.SetActive (true);
						drop = true;
					}
				break;
			case 7:
				// Levels 5, 7 and 8 destroy the object whatever the objective; of these, only
				// level 7 activates a replacement.
				Destroy (obj);
				gameObject.GetComponent<GamePlay>().originalSteeringWheel.SetActive (true);
				drop = true;
				break;
			case 8:
				Destroy (obj);
				drop = true;
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Each call moves the weight 7% of the remaining gap toward 1: from 0 it goes 0.07, then
	/// 0.135, and first exceeds 0.9 on the 32nd frame, which restores controls, clears pick and
	/// marks the object as held.
	/// </summary>
	IEnumerator LayerLerpPick()
	{
		currentWeight =  Mathf.Lerp (currentWeight, 1, 0.07f);
		anim.SetLayerWeight (1, currentWeight);
		if (currentWeight > 0.9) {
            TurnPlayerControlsOn();
            StopCoroutine ("LayerLerpPick");
			pick = false;
			objectInHand = true;
		}
		yield return null;
	}

	/// <summary>
	/// The target is -1 rather than 0, so the weight keeps falling quickly near the 0.1 threshold:
	/// from 0.9 it runs 0.767, then 0.643, and drops below 0.1 on the 8th frame, at about 0.063.
	/// </summary>
	IEnumerator LayerLerpDrop()
	{
		currentWeight =  Mathf.Lerp (currentWeight, -1, 0.07f);
		anim.SetLayerWeight (1, currentWeight);
		if (currentWeight < 0.1) {
            TurnPlayerControlsOn();
            // Clearing destroyInDrop here limits the destroy behaviour to one drop; the next drop
            // releases the object physically unless the flag is set again.
            GamePlay.destroyInDrop = false;
			StopCoroutine ("LayerLerpDrop");
			drop = false;
			objectInHand = false;
		}
		yield return null;
	}

	/// <summary>
	/// Blends layer 2 toward 1 using the same shared weight, so if a pick left the weight above 0.9
	/// the blend ends after its first step; it clears blow but leaves the player controls
	/// unchanged.
	/// </summary>
	public IEnumerator LayerLerpBlow()
	{
		currentWeight =  Mathf.Lerp (currentWeight, 1, 0.07f);
		anim.SetLayerWeight (2, currentWeight);
		if (currentWeight > 0.9) {
			blow = false;
			StopCoroutine ("LayerLerpBlow");
		}
		yield return null;
	}

	/// <summary>
	/// The target's position is copied at this object's own height, so transform.LookAt turns only
	/// about the vertical axis and never tilts the player. The parameter hides the obj field.
	/// </summary>
	public void LookAt(GameObject obj)
	{
		Vector3 pos = obj.transform.position;
		pos.y = transform.position.y;
		transform.LookAt (pos);
	}

    public void TurnPlayerControlsOff()
    {
        // These CanvasGroup settings hide the controls and stop them from taking input or blocking
        // raycasts; TurnPlayerControlsOn reverses all three.
        playerControls.GetComponent<CanvasGroup>().alpha = 0f;
        playerControls.GetComponent<CanvasGroup>().interactable = false;
        playerControls.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void TurnPlayerControlsOn()
    {
        playerControls.GetComponent<CanvasGroup>().alpha = 1f;
        playerControls.GetComponent<CanvasGroup>().interactable = true;
        playerControls.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public void BtnShowTools()
    {
            // Reveals all seven tool buttons and swaps the show button for the hide button.
            btnscrewDriver.SetActive(true);
            btnhammer.SetActive(true);
            btnairBlower.SetActive(true);
            btnwaterPipe.SetActive(true);
            btntorqueWrench.SetActive(true);
            btnsprayGun.SetActive(true);
            btnwrench.SetActive(true);
        btnShowTools.SetActive(false);
        btnHideTools.SetActive(true);
    }

    public void TurnToolButtonsOff()
    {
            // Leaves the buttons visible but not clickable while a tool pickup plays; each
            // ...Animation method turns them back on.
            btnShowTools.GetComponent<Button>().interactable = false;
        btnHideTools.GetComponent<Button>().interactable = false;
        btnscrewDriver.GetComponent<Button>().interactable = false;
            btnhammer.GetComponent<Button>().interactable = false;
        btnairBlower.GetComponent<Button>().interactable = false;
        btnwaterPipe.GetComponent<Button>().interactable = false;
        btntorqueWrench.GetComponent<Button>().interactable = false;
        btnsprayGun.GetComponent<Button>().interactable = false;
        btnwrench.GetComponent<Button>().interactable = false;
        btnDropTool.GetComponent<Button>().interactable = false;

    }

    public void TurnToolButtonsOn()
    {
        btnShowTools.GetComponent<Button>().interactable = true;
        btnHideTools.GetComponent<Button>().interactable = true;
        btnscrewDriver.GetComponent<Button>().interactable = true;
        btnhammer.GetComponent<Button>().interactable = true;
        btnairBlower.GetComponent<Button>().interactable = true;
        btnwaterPipe.GetComponent<Button>().interactable = true;
        btntorqueWrench.GetComponent<Button>().interactable = true;
        btnsprayGun.GetComponent<Button>().interactable = true;
        btnwrench.GetComponent<Button>().interactable = true;
        btnDropTool.GetComponent<Button>().interactable = true;
    }

    public void BtnNoTools()
    {
        // Returns every tool to the table: all hand models are switched off, all table models are
        // switched on, and the held-tool state is cleared.
        toolInHand = false;
        screwDriverHand.SetActive(false);
            torqueWrenchHand.SetActive(false);
        sprayGunHand.SetActive(false);
            wrenchHand.SetActive(false);
            hammerHand.SetActive(false);
            airBlowerHand.SetActive(false);
        waterPipeHand.SetActive(false);

        screwDriver.SetActive(true);
        torqueWrench.SetActive(true);
        sprayGun.SetActive(true);
        wrench.SetActive(true);
        hammer.SetActive(true);
        airBlower.SetActive(true);
        waterPipe.SetActive(true);
        whichToolInHand = string.Empty;
    }

    /// <summary>
    /// First half of a tool pickup: the player faces the table, the tool buttons and controls are
    /// locked, and the animator trigger fires. Input stays locked until BtnHammerAnimation runs.
    /// </summary>
    public void BtnHammer()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickHammer");
    }

    /// <summary>
    /// Second half: marks the hammer as held, shows its hand model and hides its table model, puts
    /// every other tool back on the table, and then unlocks input.
    /// </summary>
    public void BtnHammerAnimation()
    {
        toolInHand = true;
        whichToolInHand = "Hammer";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(false);
        hammerHand.SetActive(true);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence as BtnHammer, but it fires "PickAirBlower".
    /// </summary>
    public void BtnAirBlower()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickAirBlower");
    }

    /// <summary>
    /// Only the air blower swaps from table to hand; every other tool is shown on the table again,
    /// whatever was held before.
    /// </summary>
    public void BtnAirBlowerAnimation()
    {
        toolInHand = true;
        whichToolInHand = "AirBlower";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(false);
        airBlowerHand.SetActive(true);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence, but it fires "PickWaterPipe".
    /// </summary>
    public void BtnWaterPipe()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickWaterPipe");
    }

    /// <summary>
    /// Makes the water pipe the only tool in hand and sets whichToolInHand to "WaterPipe".
    /// </summary>
    public void BtnWaterPipeAnimation()
    {
        toolInHand = true;
        whichToolInHand = "WaterPipe";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(false);
        waterPipeHand.SetActive(true);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence, but it fires "PickScrewDriver".
    /// </summary>
    public void BtnScrewDriver()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickScrewDriver");
    }

    /// <summary>
    /// Makes the screwdriver the only tool in hand; a previously held tool returns to the table in
    /// the same pass.
    /// </summary>
    public void BtnScrewDriverAnimation()
    {
        toolInHand = true;
        whichToolInHand = "ScrewDriver";
        screwDriver.SetActive(false);
        screwDriverHand.SetActive(true);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence, but it fires "PickTorqueWrench".
    /// </summary>
    public void BtnTorqueWrench()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickTorqueWrench");
    }

    /// <summary>
    /// Makes the torque wrench the only tool in hand and records "TorqueWrench" as the held tool.
    /// </summary>
    public void BtnTorqueWrenchAnimation()
    {
        toolInHand = true;
        whichToolInHand = "TorqueWrench";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(false);
        torqueWrenchHand.SetActive(true);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence, but it fires "PickSprayGun".
    /// </summary>
    public void BtnSprayGun()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickSprayGun");
    }

    /// <summary>
    /// Makes the spray gun the only tool in hand and sets whichToolInHand to "SprayGun".
    /// </summary>
    public void BtnSprayGunAnimation()
    {
        toolInHand = true;
        whichToolInHand = "SprayGun";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(false);
        sprayGunHand.SetActive(true);
        wrench.SetActive(true);
        wrenchHand.SetActive(false);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

    /// <summary>
    /// Same locking sequence, but it fires "PickWrench".
    /// </summary>
    public void BtnWrench()
    {
        LookAt(tableLook);
        TurnToolButtonsOff();
        TurnPlayerControlsOff();
        anim.SetTrigger("PickWrench");
    }

    /// <summary>
    /// Makes the wrench the only tool in hand; "Wrench" and "TorqueWrench" are separate names in
    /// whichToolInHand.
    /// </summary>
    public void BtnWrenchAnimation()
    {
        toolInHand = true;
        whichToolInHand = "Wrench";
        screwDriver.SetActive(true);
        screwDriverHand.SetActive(false);
        hammer.SetActive(true);
        hammerHand.SetActive(false);
        airBlower.SetActive(true);
        airBlowerHand.SetActive(false);
        waterPipe.SetActive(true);
        waterPipeHand.SetActive(false);
        torqueWrench.SetActive(true);
        torqueWrenchHand.SetActive(false);
        sprayGun.SetActive(true);
        sprayGunHand.SetActive(false);
        wrench.SetActive(false);
        wrenchHand.SetActive(true);
        TurnToolButtonsOn();
        TurnPlayerControlsOn();
    }

   
}
