/*
 * Runs a per-level repair game from the player object: Start prepares the scene for
 * GameManager.Instance.CurrentLevel, and trigger callbacks react to named collider spots the
 * player walks into. OnTriggerEnter compares the spot name with what PickObjects reports as held.
 * It then shows the pick, drop or action button, binding BtnAction to that collider, or shows a
 * hint through DisplayMessage; OnTriggerExit hides the buttons and clears the bindings. BtnAction
 * usually turns player controls off, fires an animator trigger and faces a target, and public
 * methods such as Screw, TyreScrew and SprayPaint end a step by calling TaskComplete and turning
 * controls back on. Update drives the timed parts: the hold-to-fill engine bar and the two-stage
 * bus wash countdown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GamePlay : MonoBehaviour
{
	/// <summary>
	/// Source of the carried-item state read throughout: toolInHand and objectInHand on this
	/// instance, plus the static whichToolInHand string naming the held tool.
	/// </summary>
	public PickObjects pickObjects;
    public GameObject mainCamera;
    public GameObject busCamera;
    public GameObject message;
    /// <summary>
    /// Shown at drop spots only while objectInHand is true; OnTriggerExit hides it after a null
    /// check.
    /// </summary>
    public GameObject btnDrop;
    /// <summary>
    /// Receives a BtnAction listener each time the player enters a valid action spot; the listeners
    /// are removed on trigger exit or once BtnAction handles the click. bbtnAction below is the
    /// object whose active state shows or hides the button.
    /// </summary>
    public Button btnAction;
    public GameObject bbtnAction;
    public Animator anim;

    /// <summary>
    /// Counts finished SprayPaint calls. The bus swap happens when it reads 3 before the increment,
    /// so on the fourth call.
    /// </summary>
    int sprayCounter = 0;
    /// <summary>
    /// Static, so it outlives this component and other classes can read it. It is set true at the
    /// final drop spot of each replacement sequence and reset in Start, so a value from an earlier
    /// level does not carry into a new one.
    /// </summary>
    public static bool destroyInDrop;


    [Header("Level 1 Variables")]
    public GameObject originalRTire;
    public GameObject originalLTire;


    [Header("Level 2 Variables")]
    public GameObject bus;
    public GameObject newbus;
    public GameObject backDoor;
    public GameObject frontDoor2;
    public Texture newTexture;
    public GameObject smoke;
    public GameObject carHolder;


    [Header("Level 3 Variables")]
    public GameObject originalRHeadLight;
    public GameObject originalLHeadLight;
    public GameObject RHeadLight;
    public GameObject LHeadLight;
    public Light l1;
    public Light r1;


    [Header("Level 4 Variables")]
    public GameObject seatLook;
    public GameObject frontDoor4;
    public GameObject backDoor4;
    public GameObject bus4;
    public Texture dirtyTexture;
    public Texture cleanTexture;
    public GameObject insideCollider4;
    public GameObject insidePosition4;
    public GameObject dust;

    [Header("Level 5 Variables")]
    public GameObject rail;
    public GameObject newCamera;
    public GameObject bus5;
    public Image fillAmountImage;
    public GameObject fixEngine;
    /// <summary>
    /// True while the engine fix button is held down; Update grows the fill bar only while it is
    /// set.
    /// </summary>
    bool engineFill;

    [Header("Level 6 Variables")]
    public GameObject originalRMirror;
    public GameObject originalLMirror;

    [Header("Level 7 Variables")]
    public GameObject frontDoor;
    public GameObject originalSteeringWheel;
    public GameObject insideCollider7;
    public GameObject insidePosition7;

    [Header("Level 8 Variables")]
    public GameObject frontDoor8;
    public GameObject backDoor8;
    public GameObject bus8;
    public GameObject CAr;
    public GameObject waterSpray;
    /// <summary>
    /// While true, Update advances the wash timer once per frame. BtnAction sets it at any of the
    /// three level 8 spray spots, and WashBusEndLVL8 clears it.
    /// </summary>
    bool busWashing;
    /// <summary>
    /// Set when the last wash finishes, so that Update runs the countdown before the player switch.
    /// </summary>
    bool waitAfterWash;
    public GameObject frontDoor81;
    public GameObject backDoor81;
    public GameObject bus81;
    public GameObject hood;
    public Texture heavyDirtyTexture;
    public GameObject carLvl3;
    public GameObject lifter;
    public GameObject carLvl5;
    public GameObject lifterBase;

    /// <summary>
    /// Lets the engine completion run once, because the bar stays at 1 on every later frame while
    /// the button is still held.
    /// </summary>
    bool doOneTime = true;

    /// <summary>
    /// Wash length in seconds. It is counted down by deltaTime and refilled to 8 when it runs out,
    /// so the next wash starts at full length.
    /// </summary>
    float waitTime8 = 8;
    /// <summary>
    /// Seconds between the final wash and the camera and player switch in ChangePlayerAfterWash.
    /// </summary>
    float waitTimeAfterWash = 2;
  
    void Start()
	{
        Debug.Log("Current level" + GameManager.Instance.CurrentLevel);
        // Cleared on every scene start because the static value would otherwise keep whatever the
        // previous level left.
        destroyInDrop = false;
        // Level 1 opens on the bus camera instead of the main follow camera.
        if (GameManager.Instance.CurrentLevel == 1)
        {
           
            mainCamera.SetActive(false);
            busCamera.SetActive(true);
        }
        if (GameManager.Instance.CurrentLevel == 4)
        {
        }
        // Level 8 starts with all four bus parts heavily dirty. BusShineLVL8 later replaces this
        // texture, and ChangePlayerAfterWash applies cleanTexture to the bus81 set.
        // Renderer.material gives each renderer its own material instance, so shared assets are
        // left unchanged.
        if (GameManager.Instance.CurrentLevel == 8)
        {
            bus8.GetComponent<Renderer>().material.mainTexture = heavyDirtyTexture;
            hood.GetComponent<Renderer>().material.mainTexture = heavyDirtyTexture;
            frontDoor8.GetComponent<Renderer>().material.mainTexture = heavyDirtyTexture;
            backDoor8.GetComponent<Renderer>().material.mainTexture = heavyDirtyTexture;
            
        }

        // Only the Y of the level 3 car and lifter is changed; X and Z keep their scene values.
        if(GameManager.Instance.CurrentLevel == 3)
        {
            carLvl3.transform.localPosition = new Vector3(carLvl3.transform.localPosition.x, .5f, carLvl3.transform.localPosition.z);
            lifter.transform.localPosition = new Vector3(lifter.transform.localPosition.x, 1.07f, lifter.transform.localPosition.z);
        }
        // Level 5 sets the car's Y and Z (keeping X) and stretches the lifter base along Z to a
        // scale of 4.
        if(GameManager.Instance.CurrentLevel == 5)
        {
			carLvl5.transform.localPosition = new Vector3(carLvl5.transform.localPosition.x, .38f, 4.91f);
            lifterBase.transform.localScale = new Vector3(lifterBase.transform.localScale.x, lifterBase.transform.localScale.y, 4);
		}
	}

	void Update()
	{
		// The bar grows 0.4 per second, so it fills from empty in 2.5 seconds of unbroken holding.
		// At 60 frames per second that is about 0.0067 per frame.
		if (engineFill)
		{
			fillAmountImage.transform.GetChild(0).GetComponent<Image>().fillAmount += (Time.deltaTime * .4f);

            // Unity clamps Image.fillAmount to the 0..1 range, so the last step past 1 lands on
            // exactly 1 and this equality test succeeds.
            if (fillAmountImage.transform.GetChild(0).GetComponent<Image>().fillAmount == 1)
            {
                // Hides the fix UI and reports the task once. doOneTime is never set back to true
                // in this class, so a second engine fix in the same scene would not complete.
                if (doOneTime)
                {
                    DisplayMessage("Engine Fixed");

                    fixEngine.SetActive(false);
                    fillAmountImage.gameObject.SetActive(false);
                    GameManager.Instance.TaskComplete();
                    doOneTime = false;
                }
               
			}
		}

        // StartCoroutine runs the body up to its first yield at once, so each frame this subtracts
        // that frame's deltaTime from waitTime8. Each coroutine then ends at its yield on the next
        // frame.
        if(busWashing)
        {
            StartCoroutine(WashBusEndLVL8());
        }

        // Same per-frame stepping as the wash: one call per frame counts waitTimeAfterWash down
        // until the switch happens.
        if(waitAfterWash)
        {
            StartCoroutine(ChangePlayerAfterWash());
        }
    }

    /// <summary>
    /// Only the switch case for the current level runs. Within it, each spot is matched by exact
    /// GameObject name, so renaming a collider in the scene removes its step without any error.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
		switch (GameManager.Instance.CurrentLevel)
		{
            //Level 1
			case 1:
				
				// Tool spots follow one pattern. The right tool name shows the action button and
				// binds BtnAction. Otherwise, empty hands show "Pick The Tool" and any other tool
				// shows the wrong-tool hint. The lambda captures other so BtnAction knows which
				// spot the click belongs to.
				if (other.gameObject.name == ("Collider1.1") && PickObjects.whichToolInHand == "TorqueWrench")
				{
                    
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider1.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider1.1") && PickObjects.whichToolInHand != "TorqueWrench")
				{
					DisplayMessage ("Wrong Tool, Pick Torque Wrench");
				}

				// Pick spots show the PickObjects pick button only with empty hands, so the player
				// must put the tool down first.
				if (other.gameObject.name == ("Collider1.2") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.2") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				// Drop spots need something in hand; otherwise a hint tells the player to detach
				// the part first.
				if (other.gameObject.name == ("Collider1.3") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.3") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Tyre First");
				}

				if (other.gameObject.name == ("Collider1.4") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.4") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				// The last drop spot of the sequence also sets destroyInDrop before showing the
				// drop button, unlike the earlier drop spot.
				if (other.gameObject.name == ("Collider1.5") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.5") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Tyre First");
				}

				// The .6 and .12 spots also test toolInHand == true in all three branches. With
				// empty hands the second branch matches; with the flag set and another tool held,
				// the third one does.
				if (other.gameObject.name == ("Collider1.6") && pickObjects.toolInHand == true && PickObjects.whichToolInHand == "TorqueWrench")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider1.6") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider1.6") && pickObjects.toolInHand == true && PickObjects.whichToolInHand != "TorqueWrench")
				{
					DisplayMessage ("Wrong Tool, Pick Torque Wrench");
				}

				// Spots 1.7 to 1.12 repeat the 1.1 to 1.6 sequence; BtnAction points the 1.7 and
				// 1.12 actions at the left tyre instead of the right.
				if (other.gameObject.name == ("Collider1.7") &&  PickObjects.whichToolInHand == "TorqueWrench")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider1.7") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider1.7") &&  PickObjects.whichToolInHand != "TorqueWrench")
				{
					DisplayMessage ("Wrong Tool, Pick Torque Wrench");
				}

				if (other.gameObject.name == ("Collider1.8") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.8") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider1.9") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.9") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Tyre First");
				}

				if (other.gameObject.name == ("Collider1.10") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.10") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}


				if (other.gameObject.name == ("Collider1.11") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider1.11") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Tyre First");
				}

				if (other.gameObject.name == ("Collider1.12") && pickObjects.toolInHand == true && PickObjects.whichToolInHand == "TorqueWrench")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider1.12") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider1.12") && pickObjects.toolInHand == true && PickObjects.whichToolInHand != "TorqueWrench")
				{
					DisplayMessage ("Wrong Tool, Pick Torque Wrench");
				}
				break;

            //Level 2
			case 2:
				
				// Both level 2 spots need the spray gun, and each becomes a separate spray action
				// in BtnAction.
				if (other.gameObject.name == ("Collider2.1") && PickObjects.whichToolInHand == "SprayGun")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider2.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider2.1") && PickObjects.whichToolInHand != "SprayGun")
				{
					DisplayMessage ("Wrong Tool, Pick Spray Gun");
				}

				if (other.gameObject.name == ("Collider2.2") && PickObjects.whichToolInHand == "SprayGun")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider2.2") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider2.2") && PickObjects.whichToolInHand != "SprayGun")
				{
					DisplayMessage ("Wrong Tool, Pick Spray Gun");
				}

				break;

            //Level 3
			case 3:
				
				// Level 3 repeats the level 1 layout with the screwdriver and head lights: 3.1 to
				// 3.6 for one side, 3.7 to 3.12 for the other.
				if (other.gameObject.name == ("Collider3.1") && PickObjects.whichToolInHand == "ScrewDriver")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider3.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider3.1") && PickObjects.whichToolInHand != "ScrewDriver")
				{
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}

				if (other.gameObject.name == ("Collider3.2") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.2") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider3.3") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.3") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Light First");
				}

				if (other.gameObject.name == ("Collider3.4") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.4") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider3.5") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.5") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Light First");
				}

				if (other.gameObject.name == ("Collider3.6") && pickObjects.toolInHand == true && PickObjects.whichToolInHand == "ScrewDriver")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider3.6") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider3.6") && pickObjects.toolInHand == true && PickObjects.whichToolInHand != "ScrewDriver")
				{
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}

				if (other.gameObject.name == ("Collider3.7") && PickObjects.whichToolInHand == "ScrewDriver")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider3.7") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider3.7") &&  PickObjects.whichToolInHand != "ScrewDriver")
				{
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}

				if (other.gameObject.name == ("Collider3.8") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.8") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider3.9") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.9") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Light First");
				}

				if (other.gameObject.name == ("Collider3.10") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.10") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}


				if (other.gameObject.name == ("Collider3.11") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider3.11") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Light First");
				}

				if (other.gameObject.name == ("Collider3.12") && pickObjects.toolInHand == true && PickObjects.whichToolInHand == "ScrewDriver")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider3.12") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider3.12") && pickObjects.toolInHand == true && PickObjects.whichToolInHand != "ScrewDriver")
				{
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}
				break;

            //Level 4 inside bus
			case 4:
				
				// InsideCollider is turned on by FrontDoorOpen. It needs no tool, and its action
				// moves the player to the inside position.
				if (other.gameObject.name == ("InsideCollider") )
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}

				if (other.gameObject.name == ("Collider4.1") && PickObjects.whichToolInHand == "AirBlower")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider4.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider4.1") && PickObjects.whichToolInHand != "AirBlower")
				{
					DisplayMessage ("Wrong Tool, Pick AirBlower");
				}

				// The camera is pulled in at this spot when the right tool or another tool is
				// held, but not with empty hands.
				if (other.gameObject.name == ("Collider4.2") && PickObjects.whichToolInHand == "AirBlower")
				{
                    CameraInsideBus();
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider4.2") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider4.2") && PickObjects.whichToolInHand != "AirBlower")
				{
                    CameraInsideBus();
					DisplayMessage ("Wrong Tool, Pick AirBlower");
				}

				break;

            //Level 5
			case 5:
				

				// The Wrench branch leads to Lay, which puts the player on the rail under the bus.
				if (other.gameObject.name == ("Collider5.1") && PickObjects.whichToolInHand == "Wrench")
				{
                    Debug.Log("Tool Picked" + PickObjects.whichToolInHand);
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider5.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider5.1") && PickObjects.whichToolInHand != "Wrench")
				{
                    Debug.Log("Tool not Picked" + PickObjects.whichToolInHand);
					DisplayMessage ("Wrong Tool, Pick Wrench");
				}

				break;

            //Level 6
			case 6:

				// Spots 6.1 and 6.5 show the pick button whatever is held, while 6.3 and 6.7 need
				// empty hands. No level 6 branch binds the action button.
				if (other.gameObject.name == ("Collider6.1"))
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}

				if (other.gameObject.name == ("Collider6.2") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider6.2") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Mirror First");
				}

				if (other.gameObject.name == ("Collider6.3") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}

				if (other.gameObject.name == ("Collider6.4") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider6.4") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Mirror First");
				}

				if (other.gameObject.name == ("Collider6.5") )
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}

				if (other.gameObject.name == ("Collider6.6") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider6.6") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Mirror First");
				}

				if (other.gameObject.name == ("Collider6.7") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}

				if (other.gameObject.name == ("Collider6.8") && pickObjects.objectInHand == true)
				{
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider6.8") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Pick Up The Fixed Mirror First");
				}

				break;

            //Level 7
			case 7:

				// Level 7 reuses the level 4 entry flow, with insideCollider7 turned on by
				// FrontDoorOpen.
				if (other.gameObject.name == ("InsideCollider") )
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}

				if (other.gameObject.name == ("Collider7.1") && PickObjects.whichToolInHand == "ScrewDriver")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider7.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider7.1") && PickObjects.whichToolInHand != "ScrewDriver")
				{
					DisplayMessage ("Wrong Tool, Pick ScrewDriver");
				}

				// From this spot on, most level 7 spots call CameraInsideBus for both the match
				// and the hint branches, because these spots are inside the bus.
				if (other.gameObject.name == ("Collider7.2") && PickObjects.whichToolInHand == "ScrewDriver")
				{
                    CameraInsideBus();
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider7.2") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider7.2") && PickObjects.whichToolInHand != "ScrewDriver")
				{
                    CameraInsideBus();
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}

				if (other.gameObject.name == ("Collider7.3") && pickObjects.toolInHand == false)
				{
                    CameraInsideBus();
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider7.3") && pickObjects.toolInHand == true)
				{
                    CameraInsideBus();
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider7.4") && pickObjects.objectInHand == true)
				{
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider7.4") && pickObjects.objectInHand == false)
				{
					DisplayMessage ("Detach The Steering Wheel First");
				}

				if (other.gameObject.name == ("Collider7.5") && pickObjects.toolInHand == false)
				{
					gameObject.GetComponent<PickObjects> ().btnPick.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider7.5") && pickObjects.toolInHand == true)
				{
					DisplayMessage ("Drop The Tool At The Table");
				}

				if (other.gameObject.name == ("Collider7.6") && pickObjects.objectInHand == true)
				{
                    CameraInsideBus();
                    destroyInDrop = true;
					btnDrop.SetActive (true);
				}
				else if(other.gameObject.name == ("Collider7.6") && pickObjects.objectInHand == false)
				{
                    CameraInsideBus();
					DisplayMessage ("Pick Up The New Steering Wheel First");
				}

				if (other.gameObject.name == ("Collider7.7") && pickObjects.toolInHand == true && PickObjects.whichToolInHand == "ScrewDriver")
				{
                    CameraInsideBus();
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider7.7") && pickObjects.toolInHand == false)
				{
                    CameraInsideBus();
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider7.7") && pickObjects.toolInHand == true && PickObjects.whichToolInHand != "ScrewDriver")
				{
                    CameraInsideBus();
					DisplayMessage ("Wrong Tool, Pick Screwdriver");
				}

				break;

            //Level 8
			case 8:

				// Any of the three level 8 spots starts a separate wash once the water pipe is
				// held.
				if (other.gameObject.name == ("Collider8.1") && PickObjects.whichToolInHand == "WaterPipe")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider8.1") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider8.1") && PickObjects.whichToolInHand != "WaterPipe")
				{
					DisplayMessage ("Wrong Tool, Pick Water Pipe");
				}

				if (other.gameObject.name == ("Collider8.2") && PickObjects.whichToolInHand == "WaterPipe")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider8.2") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider8.2") && PickObjects.whichToolInHand != "WaterPipe")
				{
					DisplayMessage ("Wrong Tool, Pick Water Pipe");
				}

				if (other.gameObject.name == ("Collider8.3") && PickObjects.whichToolInHand == "WaterPipe")
				{
					bbtnAction.SetActive (true);
					btnAction.onClick.AddListener (() => BtnAction (other));
				}
				else if(other.gameObject.name == ("Collider8.3") && pickObjects.toolInHand == false)
				{
					DisplayMessage ("Pick The Tool");
				}
				else if(other.gameObject.name == ("Collider8.3") && PickObjects.whichToolInHand != "WaterPipe")
				{
					DisplayMessage ("Wrong Tool, Pick Water Pipe");
				}

				break;
		}
    }

    /// <summary>
    /// Runs for any collider the player leaves. Outside level 4 it restores the outside camera
    /// framing, so level 4 keeps the close view set by CameraInsideBus. Hiding the button and
    /// removing the AddListener bindings undoes OnTriggerEnter, so a click after leaving does
    /// nothing.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        
		if (GameManager.Instance.CurrentLevel != 4)
		{
            Debug.Log("Camera Outside Ran");
			CameraOutsideBus ();
		}

        // Tested with Unity's object bool, which is false when the reference is unset or
        // destroyed.
        if (btnDrop)
        {
            btnDrop.SetActive(false);
        }
        
		bbtnAction.SetActive (false);
		btnAction.onClick.RemoveAllListeners ();
    }

    /// <summary>
    /// Called by the listener bound in OnTriggerEnter, with col as the spot the player was in. Most
    /// branches deactivate that spot so it cannot trigger again, turn controls off, fire an
    /// animator trigger, face a target and remove the listeners so repeat clicks do nothing.
    /// Controls come back in the public finishing methods.
    /// </summary>
    void BtnAction(Collider col)
    {
		switch (GameManager.Instance.CurrentLevel)
		{
            //Level 1 Action button work
			case 1:
				// 1.1 and 1.6 face the right tyre; 1.7 and 1.12 face the left. All four play the
				// same TyreScrew trigger.
				if (col.gameObject.name == ("Collider1.1") || (col.gameObject.name == "Collider1.6")) {
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("TyreScrew");
					gameObject.GetComponent<PickObjects> ().LookAt (originalRTire);
					btnAction.onClick.RemoveAllListeners ();
				}
                else if (col.gameObject.name == ("Collider1.7") || (col.gameObject.name == "Collider1.12"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("TyreScrew");
					gameObject.GetComponent<PickObjects> ().LookAt (originalLTire);
					btnAction.onClick.RemoveAllListeners ();
				}
				break;

            //Level 2 Action button work
			case 2:
                if (col.gameObject.name == ("Collider2.1") || (col.gameObject.name == "Collider2.2"))
				{
                    // The camera comes in to distance 2 while spraying; SprayPaint sets it back to
                    // 3 and hides the smoke.
                    mainCamera.GetComponent<FollowCamera>().distance =2f;
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("SprayPaint");
                    smoke.SetActive(true);
					gameObject.GetComponent<PickObjects> ().LookAt (carHolder);
					btnAction.onClick.RemoveAllListeners ();
				}
				break;

            //Level 3 Action button work
			case 3:
				if (col.gameObject.name == ("Collider3.1") || (col.gameObject.name == "Collider3.6"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("Screw");
					gameObject.GetComponent<PickObjects> ().LookAt (originalRHeadLight);
					btnAction.onClick.RemoveAllListeners ();
				}
                else if (col.gameObject.name == ("Collider3.7") || (col.gameObject.name == "Collider3.12"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("Screw");
					gameObject.GetComponent<PickObjects> ().LookAt (originalLHeadLight);
					btnAction.onClick.RemoveAllListeners ();
				}
				break;

            //Level 4 Action button Work
			case 4:
				// Teleports the player to the inside pose. This branch leaves both the spot and
				// the listener active until trigger exit.
				if (col.gameObject.name == ("InsideCollider"))
				{
					gameObject.transform.position = insidePosition4.transform.position;
					gameObject.transform.rotation = insidePosition4.transform.rotation;
				}

				// Opening the door leaves player controls on, unlike the other actions.
				if (col.gameObject.name == ("Collider4.1"))
				{
					col.gameObject.SetActive (false);

					anim.SetTrigger ("OpenDoor");
					gameObject.GetComponent<PickObjects> ().LookAt (frontDoor4);
					btnAction.onClick.RemoveAllListeners ();
				}
				// Blowing turns controls off, shows the dust and sets the PickObjects blow flag.
				// BlowingEnd later hides the dust, cleans the bus texture and completes the task.
				if (col.gameObject.name == ("Collider4.2"))
				{
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
					dust.SetActive (true);
                    print("hehe");
                    anim.SetTrigger("StandAirBlowing");
                    pickObjects.blow = true;
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().LookAt (seatLook);
                    CameraInsideBus();
					btnAction.onClick.RemoveAllListeners ();
				}

				break;

            //Level 5 Action button Work
			case 5:

				// The bus box collider is disabled before Lay moves the player onto the rail. This
				// branch also hides the action button directly.
				if (col.gameObject.name == ("Collider5.1"))
				{
					col.gameObject.SetActive (false);
					bus5.GetComponent<BoxCollider> ().enabled = false;
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
					Lay ();
					bbtnAction.SetActive (false);
					btnAction.onClick.RemoveAllListeners ();

				}

				break;

            //Level 6 Action button Work
			case 6:
				if (col.gameObject.name == ("Collider6.1") || (col.gameObject.name == "Collider6.6"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("TyreScrew");
					gameObject.GetComponent<PickObjects> ().LookAt (originalRHeadLight);
					btnAction.onClick.RemoveAllListeners ();
				}
                else if (col.gameObject.name == ("Collider6.7") || (col.gameObject.name == "Collider6.12"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("TyreScrew");
					gameObject.GetComponent<PickObjects> ().LookAt (originalLHeadLight);
					btnAction.onClick.RemoveAllListeners ();
				}
				break;

            //Level 7 Action button Work
			case 7:
				// Same inside teleport as level 4, using the level 7 pose.
				if (col.gameObject.name == ("InsideCollider"))
				{
					gameObject.transform.position = insidePosition7.transform.position;
					gameObject.transform.rotation = insidePosition7.transform.rotation;
				}

				if (col.gameObject.name == ("Collider7.1"))
				{
					col.gameObject.SetActive (false);

					anim.SetTrigger ("OpenDoor");
					gameObject.GetComponent<PickObjects> ().LookAt (frontDoor);
					btnAction.onClick.RemoveAllListeners ();
				}
                // Both screw spots face the steering wheel; the Screw method ends the step.
                if (col.gameObject.name == ("Collider7.2") || (col.gameObject.name == "Collider7.7"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();

					anim.SetTrigger ("Screw");
					gameObject.GetComponent<PickObjects> ().LookAt (originalSteeringWheel);
					btnAction.onClick.RemoveAllListeners ();
				}

				break;

            //Level 8 Action button Work
			case 8:

				// Each spot starts the same wash: blowing pose, visible water spray, facing bus8,
				// then busWashing hands the timing to Update and WashBusEndLVL8.
				if (col.gameObject.name == ("Collider8.1"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
					anim.SetTrigger ("StandAirBlowing");
                    pickObjects.blow = true;
                    waterSpray.SetActive (true);
					gameObject.GetComponent<PickObjects> ().LookAt (bus8);
                    busWashing = true;
					btnAction.onClick.RemoveAllListeners ();
				}

				if (col.gameObject.name == ("Collider8.2"))
				{
					Debug.Log("insisdf Collider 8.2");
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
					anim.SetTrigger ("StandAirBlowing");
                    pickObjects.blow = true;
					Debug.Log("After after");
					waterSpray.SetActive (true);

					gameObject.GetComponent<PickObjects> ().LookAt (bus8);
                    busWashing = true;
					btnAction.onClick.RemoveAllListeners ();
				}

				if (col.gameObject.name == ("Collider8.3"))
				{
					col.gameObject.SetActive (false);
					gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
					anim.SetTrigger ("StandAirBlowing");
                    pickObjects.blow = true;
                    waterSpray.SetActive (true);
					gameObject.GetComponent<PickObjects> ().LookAt (bus8);
                    busWashing = true;
					btnAction.onClick.RemoveAllListeners ();
				}
				break;


		}
    }

    /// <summary>
    /// One timer step per call, driven from Update. At 60 frames per second the 8 seconds take
    /// about 480 calls. At zero it stops the spray, refills the timer, restores controls and
    /// completes a task. Objectives is read before TaskComplete, and a value of 2 triggers the
    /// shine and the post-wash countdown.
    /// </summary>
    IEnumerator WashBusEndLVL8()
    {
		waitTime8 -= Time.deltaTime;
		if (waitTime8 <=0)
		{
            Debug.Log("is it running too much");

            waterSpray.SetActive(false);
            busWashing = false;

			waitTime8 = 8;
            gameObject.GetComponent<PickObjects>().TurnPlayerControlsOn();
            if (GameManager.Instance.Objectives == 2)
            {
                waitTime8 = 8;
                BusShineLVL8();
                waitAfterWash = true;
            }
            
			GameManager.Instance.TaskComplete();
            StopCoroutine("WashBusEndLVL8");
		}

		yield return null;
    }

    /// <summary>
    /// After about 2 seconds of per-frame steps, switches to the bus camera and gives bus81 and its
    /// doors cleanTexture and a grey _SpecColor. The front door is changed through its first
    /// child's renderer and the back door through its own. It then hides bus8's parent and CAr and
    /// calls GameManager.SwitchPlayer(1, true).
    /// </summary>
    IEnumerator ChangePlayerAfterWash()
    {
		waitTimeAfterWash -= Time.deltaTime;
		if (waitTimeAfterWash <= 0)
		{
			mainCamera.SetActive(false);
			busCamera.SetActive(true);
			bus81.GetComponent<Renderer>().material.mainTexture = cleanTexture;
			frontDoor81.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = cleanTexture;
			backDoor81.GetComponent<Renderer>().material.mainTexture = cleanTexture;

			bus81.GetComponent<Renderer>().material.SetColor("_SpecColor", Color.grey);
			frontDoor81.transform.GetChild(0).GetComponent<Renderer>().material.SetColor("_SpecColor", Color.grey);
			backDoor81.GetComponent<Renderer>().material.SetColor("_SpecColor", Color.grey);

			bus8.transform.parent.gameObject.SetActive(false);
			CAr.SetActive(false);

			GameManager.Instance.SwitchPlayer(1, true);

            waitAfterWash = false;
            StopCoroutine("ChangePlayerAfterWash");

		}

		yield return null;   
    }

    /// <summary>
    /// Finishes a screw step begun in BtnAction: reports the task, then turns on the controls that
    /// BtnAction turned off.
    /// </summary>
    public void Screw ()
	{
		GameManager.Instance.TaskComplete ();
		gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOn ();
	}

	/// <summary>
	/// Like Screw, but on level 3 it also lights a head light. Objectives is read after
	/// TaskComplete has run, so the tests see the value TaskComplete leaves: 6 turns on the right
	/// light and 0 the left.
	/// </summary>
	public void TyreScrew ()
	{
		GameManager.Instance.TaskComplete ();
		gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOn ();


        if (GameManager.Instance.CurrentLevel == 3 )
		{
			if(GameManager.Instance.Objectives == 6){
				RHeadLight.SetActive (true);
				r1.enabled = true;
			}

			if(GameManager.Instance.Objectives == 0){
				LHeadLight.SetActive (true);
				l1.enabled = true;
			}
		}
	}

	/// <summary>
	/// Attaches the rail to the player so it moves with them, counts a task, and shows the fix
	/// button and fill bar that EngineFixWithButtonDown and Up then drive.
	/// </summary>
	public void OnEngineFix ()
	{
		rail.transform.parent = gameObject.transform;
		GameManager.Instance.TaskComplete ();
		fixEngine.SetActive (true);
		fillAmountImage.gameObject.SetActive (true);
    }

	public void OilFill ()
	{
		GameManager.Instance.TaskComplete ();
		gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOn ();

    }

	/// <summary>
	/// Counter values 0 to 2 only complete a task. At 3 the dirty bus is swapped for newbus with
	/// low shininess. The counter is incremented after the check, so the swap happens on the fourth
	/// spray.
	/// </summary>
	public void SprayPaint ()
	{
        if (sprayCounter == 3) {
			bus.SetActive (false);
			newbus.SetActive (true);
			newbus.GetComponentInChildren<MeshRenderer> ().material.SetFloat ("_Shininess", 0.03f);
		}

		GameManager.Instance.TaskComplete ();
		gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOn ();

        sprayCounter++;
        mainCamera.GetComponent<FollowCamera>().distance = 3;
        smoke.SetActive(false);
	}


	/// <summary>
	/// The Message animator trigger plays each time, so a repeated hint shows again even if its
	/// text is unchanged.
	/// </summary>
	public void DisplayMessage (string s)
	{
		message.GetComponent<Text> ().text = s;
		message.GetComponent<Animator> ().SetTrigger ("Message");
	}

	/// <summary>
	/// Enables the door's animator and activates the inside collider that OnTriggerEnter looks for
	/// by the name "InsideCollider". Only levels 4 and 7 do anything here.
	/// </summary>
	public void FrontDoorOpen ()
	{
		if (GameManager.Instance.CurrentLevel == 4)
		{
			frontDoor4.GetComponent<Animator> ().enabled = true;

			GameManager.Instance.TaskComplete ();
			insideCollider4.SetActive (true);
        }

		if (GameManager.Instance.CurrentLevel == 7)
		{
			frontDoor.GetComponent<Animator> ().enabled = true;

			GameManager.Instance.TaskComplete ();
			insideCollider7.SetActive (true);
        }
	}

	/// <summary>
	/// Close framing for work inside the bus; CameraOutsideBus restores distance 3 and height 1.
	/// </summary>
	public void CameraInsideBus ()
	{
		mainCamera.GetComponent<FollowCamera> ().distance = 1.0f;
        mainCamera.GetComponent<FollowCamera>().height = 1.5f;
    }

	public void CameraOutsideBus ()
	{
		mainCamera.GetComponent<FollowCamera> ().distance = 3.0f;
        mainCamera.GetComponent<FollowCamera>().height = 1.0f;
    }

	/// <summary>
	/// Puts the player at the rail's pose, turns off controls and freezes Rigidbody rotation so
	/// physics does not tip the lying body. It then swaps the main camera for newCamera and plays
	/// LayDown.
	/// </summary>
	public void Lay ()
	{
		gameObject.transform.position = rail.transform.position;
		gameObject.transform.rotation = rail.transform.rotation;
		gameObject.GetComponent<PickObjects> ().TurnPlayerControlsOff ();
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		mainCamera.SetActive (false);

		newCamera.SetActive (true);
		anim.SetTrigger ("LayDown");

    }

	public void EngineFixWithButtonDown ()
	{
		engineFill = true;
    }

	/// <summary>
	/// Releasing the button resets the bar to 0, so a partial hold is lost and the 2.5 seconds must
	/// be held in one go.
	/// </summary>
	public void EngineFixWithButtonUp ()
	{
		engineFill = false;
		fillAmountImage.transform.GetChild (0).GetComponent<Image> ().fillAmount = 0;
    }

	/// <summary>
	/// Only acts on level 4. Setting animator layer 2's weight to 0 stops that layer's pose from
	/// overriding the base layer. The task is completed after the bus gets cleanTexture.
	/// </summary>
	public void BlowingEnd ()
	{
		if (GameManager.Instance.CurrentLevel == 4)
		{
			if(dust){
				dust.SetActive (false);
			}
			
			bus4.GetComponent<Renderer> ().material.mainTexture = cleanTexture;
			anim.SetLayerWeight (2, 0);
			GameManager.Instance.TaskComplete ();

        }
	}

    /// <summary>
    /// Replaces the dirty texture set in Start on the same four parts. This is called from
    /// WashBusEndLVL8 when Objectives reads 2.
    /// </summary>
    public void BusShineLVL8()
    {
        print("Shader changed");
        bus8.GetComponent<Renderer>().material.mainTexture = newTexture;
        frontDoor8.GetComponent<Renderer>().material.mainTexture = newTexture;
        backDoor8.GetComponent<Renderer>().material.mainTexture = newTexture;
        hood.GetComponent<Renderer>().material.mainTexture = newTexture;


    }
}
