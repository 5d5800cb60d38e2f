/*
 * Runs the main nightclub scene. It resets the saved game values, then routes Gesture taps, drags,
 * long presses and pinches to camera panning, table placement, customer guidance, the bar order
 * popup and the store. Many UI actions go through ButtonActions, a coroutine keyed by action name,
 * which slides popups with HOTween, gates input through CanDragCamera and CanInteractWithNC, and
 * moves the tutorial on by checking GameConstants.ManagerDialogIndex. Purchases go from
 * BuyStoreItems into PlaceTable or HireStaff, then back through OpenStore and into UpdateXPMeter,
 * which can open the level-up popup. Cooking reads and writes per-order timers in GameConstants,
 * and KeepCheckingOrders polls them while the bar popup is open.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Plugins;
using SmartLocalization;
using TMPro;

/// <summary>
/// Scene controller that the other scripts reach through the static Ref. Its fields are wired in
/// the inspector, and several methods address child objects and array slots by fixed index, so the
/// scene's layout must match these indexes.
/// </summary>
public class Gameplay : MonoBehaviour
{
    #region Public Variables
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this object's Start has run.
    /// </summary>
    public static Gameplay Ref;
    /// <summary>
    /// Order slot n (1-based, as GameConstants stores orders) is drawn by OrdersList[n - 1].
    /// </summary>
    public OrderIconDetails[] OrdersList;
    public UnderCookingPanel UnderCookPanel;
    /// <summary>
    /// Start replaces whatever the inspector holds with a fresh ServeItems and calls Init.
    /// BuyIngredient and ShowOrderItemDetails read it, so they depend on Start having run.
    /// </summary>
    public ServeItems ServItms;
    /// <summary>
    /// The first four entries are the ingredient rows that ShowOrderItemDetails fills.
    /// CookDishButton and CookTimerText are also read at index CurrentOrderNumber - 1, and
    /// CookDishButton at index 0.
    /// </summary>
    public IngredientsDetails[] IngredientInfo;
    public CustomerPopupDetails CustDetails;
    public Manager ManagerRef;
    /// <summary>
    /// Groups are used by index: [0] holds the store tab objects, [1][0] the store panel with its
    /// item rows after it, [2] the level-up overlay and panel, [3][0] the bar order popup, [3][2]
    /// the ingredient market, [5] the HUD buttons, and [11] the notification and common popups.
    /// </summary>
    public GamePopups[] AllPopups;
    [Tooltip("0-Customers, 1-Waiters, 2-DJs, 3-Dancers,4-Bouncers, 5-Bartenders, 6- OutsideQueuCustomer")]
    public List<NCCharacters> NCChars;
    public HUD hudItems;
	/// <summary>
	/// Names of customers already spawned. SpawnCustomers appends each new name and uses this list
	/// to skip names that are already present.
	/// </summary>
	public List<string> CustomersNames;
    public GameObject[] Limelights;
    public GameObject[] ExtraGOs;
    public GameObject TempJugadPointer;
    public GameObject TempJugadGO;
	/// <summary>
	/// When true, drags pan the camera rig (this object's parent). When false, drags move
	/// ObjectToMove instead.
	/// </summary>
	public bool CanDragCamera=true;
    #endregion

    #region Private Variables

    bool CanDragObject = false;
    /// <summary>
    /// Set when placement mode starts and cleared on drop. If it is false when a drag ends, the
    /// dragged object snaps back to ObjectOriginalPosition.
    /// </summary>
    public bool CanPlaceObject = false;
    bool IsDraggingScreen = false;
    /// <summary>
    /// Gates world taps in Gesture_onShortTapE. It is cleared while the bar, store or market popup
    /// is open and restored when they close.
    /// </summary>
    public bool CanInteractWithNC=false;
    bool ShouldWaitToRefill = false;
    /// <summary>
    /// StoreButtonActions ignores every call while this is false. OpenStore sets it during the
    /// tutorial, and each tutorial tab step clears it again once it has placed the pointer.
    /// </summary>
    bool GoJustOnceInStore = false;

    /// <summary>
    /// Alternates between 0 and 0.2 to scroll the dance floor texture.
    /// </summary>
    float DanceFloorOffset = 0;
    public int DeltaXP = 0;
    /// <summary>
    /// 1-based order slot currently shown in the bar popup. ShowOrderItemDetails sets it, and
    /// StartCooking, ServeOrder, FastForwardCooking and KeepCheckingOrders act on it.
    /// </summary>
    int CurrentOrderNumber = 1;
    float CurrentColorIndex = 0.955f;

    /// <summary>
    /// The current selection: a table that was long-pressed or just bought, or a tapped customer
    /// waiting for a destination. The drag handlers ignore objects tagged Customer.
    /// </summary>
    Transform ObjectToMove;
    public GameObject SocialBtn;
    public GameObject TempTutObjects;

    #endregion


    #region Object References
    public tk2dSprite PlacementIndicator;
    public tk2dTextMesh CoinsText;
    public tk2dTextMesh CashText;
    public Material DanceFloorMat;
    /// <summary>
    /// Restore point for a table whose drop is refused. PlaceTable sets it to the spawn point of a
    /// newly bought table.
    /// </summary>
    Vector3 ObjectOriginalPosition;
    public AudioSource AudSrc;
    public AudioClip[] AudClips;
    public tk2dSlicedSprite FadeScreen;

    /// <summary>
    /// [0] and [1] label the top store tabs, [2] to [6] the sub-tabs, [7] the cook button label,
    /// and [8] and [9] are filled from LanguageManager in Start.
    /// </summary>
    public tk2dTextMesh[] LocalizedTexts;

    public ParticleSystem LevelUpAnim;
    public ParticleSystem SpawningStaffAnim;
    public ParticleSystem[] ObjectPlaceParticles;
    public TMP_InputField NamingInput;
    public TMP_Text NamingOutput;
    public tk2dSprite[] DanceFloorLights;
    public Light[] NCLights;
    #endregion

    #region Default Unity Functions
	void Awake()
	{
        // Each scene load wipes saved data and starts a new game: tutorial on, level 0, 2 XP,
        // 50000 cash and 200 coins.
        GameConstants.DeleteData();
        GameConstants.GameStartCount = 0;
        GameConstants.ManagerDialogIndex = 0;
        GameConstants.CurrentXPLevel = 0;
        GameConstants.CurrentXP = 2;
        GameConstants.IsTutorialOn = true;
        GameConstants.TotalCash = 50000;
        GameConstants.TotalCoins = 200;
        GameConstants.IsSoundEnabled = true;
		GameConstants.NextCustomerIndex = 0;
        // Orders 1 to 4 start at timer -1, meaning not started. StartCooking only starts an order
        // at -1, a timer of 0 means ready to serve, and a positive value means still cooking.
        for (int i = 1; i < 5; i++)
        {
            GameConstants.SetOrderCookingTimer(i, -1);
        }
	}

	// Use this for initialization
	void Start () {

	    // The object at ExtraGOs[11] stays hidden during the tutorial. FocusOn("NamePlate") drops
	    // it into place later.
	    if (GameConstants.IsTutorialOn)
        {
            ExtraGOs[11].SetActive(false);
        }
        else
        {
            ExtraGOs[11].SetActive(true);
        }
        // Swaps the dance floor texture offset every second, starting one second after Start.
        InvokeRepeating("ChangeDanceFloor", 1, 1);
         // GetComponent<Gameplay>() on this object returns this component, so Ref points at this
         // instance.
         Ref = GetComponent<Gameplay>();
        GameConstants.ClubName = "NightClub Miami";
        GameConstants.CustomerPostIndex = 0;
        GameConstants.PlayerPostIndex = 0;
        // Customer personalities are set once per scene start, through the SocialPosts singleton.
        SocialPosts.SocialPostRef.SetCustomerPersonalities();


        // Repeats the Awake values. Start always runs after Awake on the same object, so the level
        // is 0 here either way.
        GameConstants.CurrentXPLevel = 0;
        GameConstants.IsSoundEnabled = true;


        // The ServeItems instance must exist before any ingredient purchase or order display reads
        // its tables.
        ServItms = new ServeItems();
        ServItms.Init();

        UpdateCoins();
        hudItems.CurrentXPLevel.text = GameConstants.CurrentXPLevel.ToString();
        // The HUD shows XP as current/target for the current level, for example "2/" followed by
        // TargetXPLevel[0] on a new game.
        hudItems.CurrentXP.text = GameConstants.CurrentXP + "/" + GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];
        // Outside the tutorial the camera centres on the club. In the tutorial, camera drag stays
        // off and every HUD button is hidden until the manager dialogs re-enable them.
        if (!GameConstants.IsTutorialOn)
            FocusOn("Center");
        else
        {
            CanDragCamera = false;
            HideButtons(-1);
        }
        CanInteractWithNC = true;
        // Counts scene starts. Awake has just reset it to 0, so it reads 1 after this.
        GameConstants.GameStartCount++;
        LocalizedTexts[8].text = LanguageManager.Instance.GetTextValue("Liqueur");
        LocalizedTexts[9].text = LanguageManager.Instance.GetTextValue("Ingredients");
		// Fades the full-screen overlay from its current colour to transparent black over 3
		// seconds, activating it at the start and hiding it at the end.
		HOTween.To(FadeScreen, 3, new TweenParms().Prop("color", (Color)new Color32(0, 0, 0, 0)).OnStart(() => { FadeScreen.gameObject.SetActive(true); }).OnComplete(() => { FadeScreen.gameObject.SetActive(false); }).Ease(EaseType.Linear));

        if (GameConstants.IsSoundEnabled)
        {
            // Uses the AudSrc clip slot rather than a one-shot, so this clip keeps playing until
            // another clip replaces it. HireStaff's DJ stage branch does that.
            AudSrc.clip = AudClips[13];
            AudSrc.Play();
        }
	}

    /// <summary>
    /// Called every second by InvokeRepeating. Toggling the U offset between 0 and 0.2 shifts the
    /// floor pattern, which reads as blinking.
    /// </summary>
    void ChangeDanceFloor()
    {
        DanceFloorOffset = DanceFloorOffset == 0 ? 0.2f : 0;
        DanceFloorMat.mainTextureOffset = new Vector2(DanceFloorOffset, 0);
    }
    /// <summary>
    /// Random.Range(0, 3) on ints returns 0, 1 or 2. Each branch gives the same three colours to
    /// the three lights in a different rotation.
    /// </summary>
    void ChangeDiscoLight()
    {
        int Tempindex = UnityEngine.Random.Range(0, 3);

        if (Tempindex == 0)
        {
            DanceFloorLights[0].color = new Color32(250, 57, 240, 255);
            DanceFloorLights[1].color = new Color32(255, 8, 7, 255);
            DanceFloorLights[2].color = new Color32(0, 240, 255, 255);
        }
        else if (Tempindex == 1)
        {
            DanceFloorLights[2].color = new Color32(250, 57, 240, 255);
            DanceFloorLights[0].color = new Color32(255, 8, 7, 255);
            DanceFloorLights[1].color = new Color32(0, 240, 255, 255);
        }
        else if (Tempindex == 2)
        {
            DanceFloorLights[1].color = new Color32(250, 57, 240, 255);
            DanceFloorLights[2].color = new Color32(255, 8, 7, 255);
            DanceFloorLights[0].color = new Color32(0, 240, 255, 255);
        }
    }
    #endregion
    #region Mouse Gesture Functions
    /// <summary>
    /// Subscribes to the Gesture events and the name input. OnDisable removes the same handlers, so
    /// a disabled object receives no input.
    /// </summary>
    void OnEnable()
    {
        NamingInput.onSubmit.AddListener(SubmitClubName);
        Gesture.onDraggingStartE += new Gesture.DraggingStartHandler(Gesture_onDraggingStartE);
        Gesture.onDraggingE += new Gesture.DraggingHandler(Gesture_onDraggingE);
        Gesture.onDraggingEndE += new Gesture.DraggingEndHandler(Gesture_onDraggingEndE);
        Gesture.onPinchE += new Gesture.PinchHandler(Gesture_onPinchE);
        Gesture.onShortTapE += new Gesture.ShortTapHandler(Gesture_onShortTapE);
        Gesture.onChargeStartE += new Gesture.ChargeStartHandler(Gesture_onChargeStartE);
        Gesture.onChargingE += new Gesture.ChargingHandler(Gesture_onChargingE);
    }

    void OnDisable()
    {
        
        NamingInput.onSubmit.RemoveListener(SubmitClubName);
        // A new delegate for the same target and method compares equal, so -= removes the handler
        // that OnEnable added.
        Gesture.onDraggingStartE -= new Gesture.DraggingStartHandler(Gesture_onDraggingStartE);
        Gesture.onDraggingE -= new Gesture.DraggingHandler(Gesture_onDraggingE);
        Gesture.onDraggingEndE -= new Gesture.DraggingEndHandler(Gesture_onDraggingEndE);
        Gesture.onPinchE -= new Gesture.PinchHandler(Gesture_onPinchE);
        Gesture.onShortTapE -= new Gesture.ShortTapHandler(Gesture_onShortTapE);
        Gesture.onChargeStartE -= new Gesture.ChargeStartHandler(Gesture_onChargeStartE);
        Gesture.onChargingE -= new Gesture.ChargingHandler(Gesture_onChargingE);
    }

    void Gesture_onChargeStartE(ChargedInfo cInfo)
    {
    }

    /// <summary>
    /// A long press on a dining table selects it. Once the charge passes 95% it enters placement
    /// mode, and the next drag moves the table. Presses that begin during a screen drag are
    /// ignored.
    /// </summary>
    void Gesture_onChargingE(ChargedInfo cInfo)
    {
        if (IsDraggingScreen)
        {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(cInfo.pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100))
        {
            // A table is only picked up when nothing is selected yet and the tutorial is not at
            // dialog 10 or 11. Picking it up also turns off camera drag, so the drag handler moves
            // the table instead.
            if (ObjectToMove == null && hit.collider.CompareTag("DineTable")&& GameConstants.ManagerDialogIndex!=10&& GameConstants.ManagerDialogIndex!=11)
            {
                ManagerRef.ManagerImage.GetComponent<tk2dButton>().enabled = true;
                ObjectToMove = hit.collider.transform;
                ObjectOriginalPosition = hit.collider.transform.position;
                CanDragCamera = false;
            }
        }
        // Entering placement mode parents PlacementIndicator to the table. During the tutorial it
        // also shows the indicator's first child.
        if (cInfo.percent > 0.95f && ObjectToMove!=null)
        {
            CanDragObject = true;
            CanPlaceObject = true;
            PlacementIndicator.gameObject.SetActive(true);
            if (GameConstants.IsTutorialOn)
                PlacementIndicator.transform.GetChild(0).gameObject.SetActive(true);
            PlacementIndicator.transform.parent = ObjectToMove;
            // Pulses the table to 1.1 scale and back. The completion callback forces the scale to
            // exactly 1.
            HOTween.To(ObjectToMove, 0.1f, new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f)).Ease(EaseType.Linear).Loops(2, LoopType.Yoyo).OnComplete(()=> { ObjectToMove.transform.localScale = new Vector3(1, 1, 1); }));

        }
    }

    void Gesture_onDraggingStartE(DragInfo dragInfo)
    {
        // Stops any running camera rig tween, such as a FocusOn move or a flick, so it does not
        // fight the new manual drag.
        HOTween.Kill(transform.parent);
    }

    void Gesture_onDraggingE(DragInfo dragInfo)
    {
        if (CanDragCamera)
        {
            // Pans only while the rig lies inside x -60..-30 and z -55..-20. The move is the
            // negated drag delta divided by 50, so a 100-pixel drag to the right moves the rig 2
            // units toward -x.
            if (transform.parent.position.x >= -60 && transform.parent.position.x <= -30 && transform.parent.position.z >= -55 && transform.parent.position.z <= -20)
            {
                transform.parent.Translate(-dragInfo.delta.x / 50f, 0, -dragInfo.delta.y / 50f);
            }
            // Clamps an overshoot back to the edge in the same frame and pins the rig height to
            // 35. For example, x = -61.2 becomes -60.
            if (transform.parent.position.x < -60)
            {
                transform.parent.position = new Vector3(-60, 35, transform.parent.position.z);
            }
            if (transform.parent.position.x > -30)
            {
                transform.parent.position = new Vector3(-30, 35, transform.parent.position.z);
            }
            if (transform.parent.position.z < -55)
            {
                transform.parent.position = new Vector3(transform.parent.position.x, 35, -55);
            }
            if (transform.parent.position.z > -20)
            {
                transform.parent.position = new Vector3(transform.parent.position.x, 35, -20);
            }
        }
        else
        {
            // Customers are moved by tapping a destination, not by dragging, so they and an empty
            // selection are skipped.
            if (ObjectToMove == null || ObjectToMove.CompareTag("Customer"))
            {
                return;
            }
            Ray ray = Camera.main.ScreenPointToRay(dragInfo.pos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Each axis follows the ray hit only when it differs from the table by more than
                // 0.1, which keeps small finger jitter from moving it. The height is fixed at
                // 0.39.
                if (Mathf.Abs(hit.point.x - ObjectToMove.position.x) > 0.1f)
                {
                    ObjectToMove.position = new Vector3(hit.point.x, 0.39f, ObjectToMove.position.y);
                }
                if (Mathf.Abs(hit.point.z - ObjectToMove.position.z) > 0.1f)
                {
                    ObjectToMove.position = new Vector3(ObjectToMove.position.x, 0.39f, hit.point.z);
                }
            }
        }
    }
        

    /// <summary>
    /// Ends a drag. A dragged table is either reverted or committed. With nothing selected, a flick
    /// nudges the camera.
    /// </summary>
    void Gesture_onDraggingEndE(DragInfo dragInfo)
    {
        if (ObjectToMove!=null)
        {
            if (ObjectToMove.CompareTag("Customer"))
            {
                return;
            }
            // The drop is refused, so the table returns to where it was picked up or spawned.
            if (!CanPlaceObject)
            {
                ObjectToMove.position = ObjectOriginalPosition;
				return;
            }
			PlacementIndicator.gameObject.SetActive(false);
            PlacementIndicator.transform.GetChild(0).gameObject.SetActive(false);
            ExtraGOs[0].SetActive(false);
            // At dialog 14, the table placement effects run. That coroutine also opens the
            // level-up popup and advances the dialog.
            if (GameConstants.ManagerDialogIndex == 14)
            {
                StartCoroutine("PlayTablePlacingEffects", ObjectToMove.transform);
            }

            // Remembers the last placed object. MoveCustDetailPopup later shines the spotlight on
            // it at dialog 14.
            TempTutObjects = ObjectToMove.gameObject;
            if (GameConstants.ManagerDialogIndex == 15)
            {
                TempTutObjects = ObjectToMove.gameObject;
            }
            // Clearing the selection and re-enabling camera drag returns drags to panning.
            ObjectToMove = null;
            CanPlaceObject = false;
            CanDragCamera = true;
        }
        else
        {
            // A flick past 5 units (250 pixels) on an axis tweens the rig 1 unit the opposite way,
            // relative to where it is. For example, delta.x = 300 gives 6, which moves x by -1.
            // Smaller flicks produce a zero move.
            if (dragInfo.isFlick && CanDragCamera)
            {
                var TempX = dragInfo.delta.x / 50f;
                var TempY = dragInfo.delta.y / 50f;
                HOTween.To(transform.parent, .5f, new TweenParms().Prop("position", new Vector3(TempX > 5 ? -1 : TempX < -5 ? 1 : 0, 0, TempY > 5 ? -1 : TempY < -5 ? 1 : 0), true).Ease(EaseType.EaseOutCirc));
            }
        }


	}
    /// <summary>
    /// Handles a tap. The customer popup is always hidden first. An open store or market takes the
    /// tap as a purchase and stops there. Otherwise, if NPC interaction is allowed, the tap acts on
    /// the world object under the finger.
    /// </summary>
    void Gesture_onShortTapE(Vector2 pos)
	{
		RaycastHit hit;
		CustDetails.Popup.SetActive(false);
		if (AllPopups[1].Popups[0].activeSelf)
		{
			// Store items are on the tk2d UI camera, so the ray comes from ScreenCamera.
			// RaycastAll makes every Store-tagged collider along the ray count as a purchase.
			Ray ray = tk2dCamera.Instance.ScreenCamera.ScreenPointToRay(pos);
			RaycastHit[] hits = Physics.RaycastAll(ray);
			for (int cnt = 0; cnt < hits.Length; cnt++)
			{
				if (hits[cnt].collider.gameObject.CompareTag("Store"))
				{
					// The collider's name carries the item code that BuyStoreItems parses, and the
					// price is read from the text mesh in its children.
					BuyStoreItems(hits[cnt].collider.gameObject.name, hits[cnt].collider.gameObject.GetComponentInChildren<tk2dTextMesh>().text);
					HOTween.To(hits[cnt].collider.transform, 0.2f, new TweenParms().Prop("localScale", new Vector3(.1f, .1f, .1f), true).Ease(EaseType.EaseInBack).Loops(2, LoopType.Yoyo));
				}
			}
			return;
		}
		if (AllPopups[3].Popups[2].activeSelf)
		{
			Ray ray = tk2dCamera.Instance.ScreenCamera.ScreenPointToRay(pos);
			RaycastHit[] hits = Physics.RaycastAll(ray);
			for (int cnt = 0; cnt < hits.Length; cnt++)
			{
				if (hits[cnt].collider.gameObject.CompareTag("Ingredients"))
				{
					// The ingredient object's name is the ingredient key, with spaces, which
					// BuyIngredient converts.
					BuyIngredient(hits[cnt].collider.gameObject.name);
					HOTween.To(hits[cnt].collider.transform, 0.2f, new TweenParms().Prop("localScale", new Vector3(.1f, .1f, .1f), true).Ease(EaseType.EaseInBack).Loops(2, LoopType.Yoyo));
				}
			}
			return;
		}
		if (!CanInteractWithNC)
		{
			return;
		}
		// World objects are hit with the main camera, up to 100 units away.
		Ray mainray = Camera.main.ScreenPointToRay(pos);
		
		if (Physics.Raycast(mainray, out hit, 100))
		{
			switch (hit.collider.gameObject.tag)
			{
				case "Customer":
					// Tapping a customer selects them. A later tap on a table or the dance floor
					// sends them there.
					ObjectToMove = hit.collider.transform;
					HOTween.To(hit.collider.transform, .3f, new TweenParms().Prop("localScale", new Vector3(0.1f, 0.1f, 0.1f), true).Ease(EaseType.Linear).Loops(2, LoopType.Yoyo));
                    // At tutorial dialogs 23 and 34, the detail popup shows the first customer in
                    // the outside queue and the manager popup is hidden. At 25 and 26, the dialog
                    // advances instead.
                    if (GameConstants.ManagerDialogIndex == 23 || GameConstants.ManagerDialogIndex == 34)
                    {
                        TempJugadGO = hit.collider.gameObject;
                        OpenCustDetailPopup(NCChars[6].Characters[0]);
                        ManagerRef.ShowHidePopup(false);
                    }
                    else if (GameConstants.ManagerDialogIndex == 25 || GameConstants.ManagerDialogIndex == 26|| GameConstants.ManagerDialogIndex == 34)
                    {
                        Ref.ManagerRef.NextDialog();
                    }

					// Passes TempJugadGO, which is only updated at the dialog steps above, so it
					// may hold an object from an earlier tap.
					ObjectToMove.gameObject.SendMessageUpwards("AttendMe", TempJugadGO);
					break;
				case "DineTable":
					// Table taps are ignored while the camera rig is still tweening.
					if (HOTween.IsTweening(transform.parent))
					{
						return;
					}
					// An active third child marks money left on the table. Its object name is
					// parsed as the amount, so a child named "250" adds 250 cash.
					if (hit.collider.transform.GetChild(2).gameObject.activeSelf)
					{
                        ManagerRef.PointerIcon.gameObject.SetActive(false);
						GameConstants.TotalCash += int.Parse(hit.collider.transform.GetChild(2).name);
						UpdateCoins();
                        PlayThisAudio(AudClips[(int)AUDIO.CASH_SOUND]);
						HOTween.Kill(hit.collider.transform.GetChild(2).transform);
						// The money marker rises 4 units and fades over 0.5 seconds, and the
						// table's fourth child plays its particles. During the tutorial the fade's
						// completion sets dialog 28 and opens the level-up popup.
						HOTween.To(hit.collider.transform.GetChild(2).transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0, 4, 0), false).OnComplete(() => { hit.collider.transform.GetChild(3).GetComponent<ParticleSystem>().Play(); }).Ease(EaseType.EaseOutCirc));
						HOTween.To(hit.collider.transform.GetChild(2).GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)).OnComplete(() =>
						{
							hit.collider.transform.GetChild(2).gameObject.SetActive(false);
							if (!GameConstants.IsTutorialOn)
								return;
							GameConstants.ManagerDialogIndex = 28;
							StartCoroutine("ButtonActions", "OpenLevelUpPopup");
						}));
					}
					else
					{
						// With no money to collect, a selected customer is sent to this table
						// through GuideMe, and the selection is cleared.
						if (ObjectToMove != null && ObjectToMove.CompareTag("Customer"))
						{
                            ObjectToMove.SendMessageUpwards("GuideMe", hit.collider.gameObject);
							CanDragObject = false;
							ObjectToMove = null;
                            ManagerRef.PointerIcon.gameObject.SetActive(false);
                            if (ExtraGOs[4].activeSelf)
                            {
                                ExtraGOs[4].SetActive(false);
                            }
						}
					}
					break;
				case "DanceFloor":
                    // During the tutorial the dance floor ignores taps until dialog 32.
                    if(GameConstants.IsTutorialOn&& GameConstants.ManagerDialogIndex < 32)
                        return;
					if (ObjectToMove != null && ObjectToMove.CompareTag("Customer"))
					{
					    // The customer is turned away once NoOfCustDanceFloor exceeds the limit
					    // from GetDanceCustLimit(1).
					    if (GameConstants.NoOfCustDanceFloor > GameConstants.GetDanceCustLimit(1))
                        {
                            return;
                        }
                        // At tutorial dialog 35, sending a customer to dance hides the pointer and
                        // the ExtraGOs[4] object and advances the dialog.
                        if (GameConstants.ManagerDialogIndex == 35)
                        {
                            Ref.ManagerRef.PointerIcon.gameObject.SetActive(false);
                            ExtraGOs[4].SetActive(false);
                            ManagerRef.NextDialog();
                        }
                        // Dance slots are free while their y is below 900. A taken slot is marked
                        // by moving its y to 1200. The search starts at a random slot, wraps
                        // from 8 back to 0 and visits each of the nine slots once.
                        int TempRandom = UnityEngine.Random.Range(0, GameConstants.DanceFloorPosition.Length);
                        int Index = 0;
                        for (Index = 0; Index < GameConstants.DanceFloorPosition.Length; Index++)
						{
							if (GameConstants.DanceFloorPosition[TempRandom].y < 900)
							{
								// The status is set before GuideMe sends the customer to the
								// claimed slot's position.
								ObjectToMove.GetComponent<Customer>().CurrentStatus = GameConstants.CstmrSts.GoingForDance;
								GameConstants.DanceFloorPosition[TempRandom] = new Vector3(GameConstants.DanceFloorPosition[TempRandom].x, 1200f, GameConstants.DanceFloorPosition[TempRandom].z);
								ObjectToMove.SendMessageUpwards("GuideMe", GameConstants.DanceFloorPosition[TempRandom]);
								CanDragObject = false;
								ObjectToMove = null;
                                GameConstants.NoOfCustDanceFloor++;
								break;
							}
                            TempRandom = (TempRandom+1 > 8) ? 0 : TempRandom + 1;
						}
						// Index equals the array length only when the loop visited all slots
						// without a break, which means every slot is taken.
						if (Index == GameConstants.DanceFloorPosition.Length)
						{
							Debug.Log("Dance floor not empty");
						}
					}
					break;
				case "BarCounter":
                    // During the tutorial the bar counter ignores taps until dialog 27, and a
                    // second tap while the order popup is open does nothing.
                    if (GameConstants.IsTutorialOn && GameConstants.ManagerDialogIndex < 27)
                        return;
					if (AllPopups[3].Popups[0].activeSelf)
					{
						return;
					}
					// Dims the scene to alpha 200 and opens the order popup.
					ShowHideFadeScreen(200, true);
					AllPopups[3].Popups[0].SetActive(true);
                    // At dialog 27 the manager explains the order and the dialog is set to 2501.
                    // StartCooking refuses to run while that value is set.
                    if (GameConstants.ManagerDialogIndex == 27)
                    {
                        ManagerRef.ManagerDialogs.text = "Looks like we have all the ^CFBFF00FFIngredients^CFFFFFFFF we need to prepare the Drink.";
                        ManagerRef.ShowHidePopup(true);
                        ManagerRef.TapToContinueText.gameObject.SetActive(true);
                        GameConstants.ManagerDialogIndex = 2501;
                    }
					// While the popup is open, HUD buttons, camera drag, selection and world taps
					// are all off. ClosePopups or ServeOrder restores them.
					HideButtons(-1);
					CanDragCamera = false;
					ObjectToMove = null;
					CanInteractWithNC = false;

					// Hides the cook button of the order shown last before the popup is rebuilt.
					IngredientInfo[CurrentOrderNumber - 1].CookDishButton.gameObject.SetActive(false);
					// Refreshes every slot's icon, then shows the details of the lowest-numbered
					// order that is not empty.
					for (int index = 1; index <= OrdersList.Length; index++)
					{
						VerifyOrdersInPopup(index);
					}
					for (int index = 1; index <= 4; index++)
					{
						if (GameConstants.GetOrder(index) != string.Empty)
						{
							ShowOrderItemDetails(index.ToString());
							break;
						}
					}
					// Polls the current order's timer every 0.1 seconds. ClosePopups and
					// ServeOrder cancel it.
					InvokeRepeating("KeepCheckingOrders", 0, 0.1f);
					break;
			}
		}
	}

    /// <summary>
    /// Spreading the fingers widens the field of view in 0.5 steps while it is at most 20, so it
    /// can reach 20.5. Pinching narrows it while it is at least 10, so it can reach 9.5.
    /// </summary>
    void Gesture_onPinchE(PinchInfo PI)
    {
        if (PI.magnitude > 0 && Camera.main.fieldOfView <= 20)
        {
            Camera.main.fieldOfView += 0.5f;
        }
        else if (PI.magnitude < 0 && Camera.main.fieldOfView >= 10)
        {
            Camera.main.fieldOfView -= 0.5f;
        }
    }

    #endregion

    #region Button Functions
    /// <summary>
    /// 
    /// 0 == Close all popups
    /// 1 == ServeOrder
    /// 2 == Fast Forward Cooking
    /// 3 == Open Level up Popup
    /// 4 == Close Level up Popup
    /// 5 == Open Store
    /// 6 == Close Store Popup
    /// 7 == Open Naming Popup
    /// 8 == Close Cust Popup Popup
    /// 
    /// </summary>
    /// <param name="action">Action.</param>

	IEnumerator ButtonActions(string action)
	{

		// Runs as a coroutine so OpenLevelUpPopup can wait between steps. Callers start it by name
		// with the action string.
		switch (action)
		{
			// Closes the bar, market and store panels and restores input, the HUD buttons and the
			// fade.
			case "ClosePopups":
				AllPopups[3].Popups[0].SetActive(false);
				AllPopups[3].Popups[2].SetActive(false);
				AllPopups[1].Popups[0].SetActive(false);
				CanDragCamera = true;
                CanInteractWithNC = true;
                ShowHideFadeScreen(0, false);
                EnableButtons();
                if (IsInvoking("KeepCheckingOrders"))
                {
                    CancelInvoke("KeepCheckingOrders");
                }
                // Stopping by name ends every ShowPreparingAnim instance on this behaviour,
                // including the one it restarted for itself.
                StopCoroutine("ShowPreparingAnim");
                PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
                break;
			// Hands the current order to the first idle waiter. The waiter is matched to the
			// customer in NCChars[0] whose name equals the order's customer name.
			case "ServeOrder":
                if (GameConstants.IsTutorialOn)
                {
                    ManagerRef.PointerIcon.gameObject.SetActive(false);
                }
                AllPopups[3].Popups[0].SetActive(false);
                CanInteractWithNC = true;
                CanDragCamera = true;
                ShowHideFadeScreen(0, false);
                PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
                CancelInvoke("KeepCheckingOrders");
                for (int i = 0; i < NCChars[0].Characters.Count; i++)
				{
					if (GameConstants.GetCustomerNameForOrder(CurrentOrderNumber) == NCChars[0].Characters[i].name)
					{
						for (int waiters = 0; waiters < NCChars[1].Characters.Count; waiters++)
						{
							if (NCChars[1].Characters[waiters].GetComponent<Waiter>().CurrentStatus == GameConstants.WtrSts.Idle)
							{
								NCChars[1].Characters[waiters].SendMessage("ServeOrderToCustomer", NCChars[0].Characters[i]);
								// The order is cleared only when a waiter takes it. If none is
								// idle, the order stays pending and the popup has already closed.
								GameConstants.SetOrder(CurrentOrderNumber, string.Empty);
								GameConstants.ResetOrder(CurrentOrderNumber);
                                GameConstants.TotalPendingOrder--;
                                NotifyOrder();
								break;
							}
							else
							{
								// Logs only after the last waiter has also been found busy.
								if (waiters == NCChars[1].Characters.Count - 1)
								{
									Debug.Log("All waiters busy");
								}
							}
						}
					}

				}
                break;
			case "FastForwardCooking":
				// Skipping costs 100 coins, the price StartCooking shows. With fewer than 100
				// coins nothing happens.
				if (GameConstants.TotalCoins < 100)
					break;
				GameConstants.TotalCoins -= 100;
				CoinsText.text = GameConstants.TotalCoins.ToString();
				UnderCookPanel.FastForwardButton.gameObject.SetActive(false);
				// A timer of 0 marks the order ready, so KeepCheckingOrders and
				// ShowOrderItemDetails treat it as servable from now on.
				GameConstants.SetOrderCookingTimer(CurrentOrderNumber, 0);
				UnderCookPanel.ServeButton.gameObject.SetActive(true);
				HOTween.To(UnderCookPanel.ServeButton.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 1.05f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseOutBounce));
                PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
                break;
			case "OpenLevelUpPopup":
                // In the tutorial, the bar is animated to full width and the XP text counts up in
                // ten integer steps. For example, from 2 toward 100 the step is 9, showing 2, 11 …
                // 92, then 100/100.
                if(GameConstants.IsTutorialOn)
                {
                    HOTween.To(hudItems.XPBar, 0.5f, new TweenParms().Prop("dimensions", new Vector2(250, 50), false).Ease(EaseType.Linear));
                    int ShownXP = GameConstants.CurrentXP;
                    var diff = (GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel] - ShownXP)/10;
                    while (ShownXP < GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel])
                    {
                        hudItems.CurrentXP.text = ShownXP + "/" + GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];
                        ShownXP += diff;
                        yield return new WaitForSeconds(0.05f);
                    }
                    hudItems.CurrentXP.text = GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel] + "/" + GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];

                    yield return new WaitForSeconds(0.5f);

                }

                // At dialog 20, waits two more seconds before the popup appears.
                if(GameConstants.ManagerDialogIndex == 20)
                {
                    yield return new WaitForSeconds(2f);
                }

                // After a 1.3 second delay, the panel bounces in. Its start dims the scene, fades
                // the music down, shows the overlay and locks the camera. Its end plays the
                // level-up particles and clip 5.
                HOTween.To(AllPopups[2].Popups[1].transform, 1, new TweenParms().OnStart(() =>
                                                                                         {
                                                                                             ShowHideFadeScreen(200, true);
                                                                                             StartCoroutine("FadeInOutMusic", true);
                                                                                             AllPopups[2].Popups[0].SetActive(true);
                                                                                             CanDragCamera = false;
                                                                                         }).OnComplete(() =>
                                                                                                       {
                                                                                                         LevelUpAnim.Play();
                                                                                                         PlayThisAudio(AudClips[5]);
                                                                                                       })
                        .Prop("localPosition", new Vector3(-0.1f, 0, -1.5f)).Ease(EaseType.EaseOutBounce).Delay(1.3f));
				break;
			case "CloseLevelUpPopup":
				// The level rises once the popup, which shows and pays this level's rewards, closes.
				GameConstants.CurrentXPLevel++;
				// Resets the bar to 20, its empty width, and shows the XP target of the new level.
				hudItems.XPBar.dimensions = new Vector2(20, 50);
				hudItems.CurrentXPLevel.text = GameConstants.CurrentXPLevel.ToString();
				hudItems.CurrentXP.text = GameConstants.CurrentXP + "/" + GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];
				ShowHideFadeScreen(0, false);
                ShouldWaitToRefill= false;
                StartCoroutine("FadeInOutMusic", false);
				// The panel slides back out. Its completion snaps it to the rest position, hides
				// the overlay, re-enables camera drag, resets the level-up objects and, at the
				// listed tutorial dialogs, advances the manager dialog.
				HOTween.To(AllPopups[2].Popups[1].transform, 1, new TweenParms().Prop("localPosition", new Vector3(0, 2.5f,-0.3f)).Ease(EaseType.EaseInBack).OnComplete(() => { 
					AllPopups[2].Popups[1].transform.localPosition = new Vector3(0, 2.5f,-0.3f);
                    AllPopups[2].Popups[0].SetActive(false);
                    CanDragCamera = true;
                    LevelUpHandler.LevelUpRef.ResetObjects();
                    if (GameConstants.ManagerDialogIndex == 15 || GameConstants.ManagerDialogIndex == 20 || GameConstants.ManagerDialogIndex == 28 || GameConstants.ManagerDialogIndex == 36 || GameConstants.ManagerDialogIndex == 42)
                    {
                        ManagerRef.NextDialog();
                    }
				}));
                PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
				break;
			// Toggles the store: it opens the panel when closed and closes it when open. Purchases
			// call it again, which closes the store after buying.
			case "OpenStore":
                if(GameConstants.IsTutorialOn)
                {
                    GoJustOnceInStore = true;
                }
				// At these tutorial dialogs the index advances by one before the toggle. The tab
				// chosen below then sees the new value: 12 becomes 13 and shows Interior, 17
				// becomes 18 and shows Waiter, 29 becomes 30 and shows the DJ tab.
				if (GameConstants.ManagerDialogIndex == 12 || GameConstants.ManagerDialogIndex == 17 || GameConstants.ManagerDialogIndex == 18 || GameConstants.ManagerDialogIndex == 19 || GameConstants.ManagerDialogIndex == 29 || GameConstants.ManagerDialogIndex == 30 || GameConstants.ManagerDialogIndex == 31)
				{
					++GameConstants.ManagerDialogIndex;
					ManagerRef.StartCoroutine("SetDialogs");
				}
				// A press while the panel is still sliding is dropped.
				if (HOTween.IsTweening(AllPopups[1].Popups[0].transform))
				{
					yield break;
				}
                PlayThisAudio(AudClips[1]); 
				if (!AllPopups[1].Popups[0].activeSelf)
				{					
                    ShowHideFadeScreen(200, true);
					
                    // The tutorial hides all HUD buttons. Normal play keeps only button 0 visible.
                    if(GameConstants.IsTutorialOn)
                    {
                        HideButtons(-1);
                    }
                    else
                    {
                        HideButtons(0);
                    }
					AllPopups[1].Popups[0].SetActive(true); 
					if (!GameConstants.IsTutorialOn)
					{
						ResetStoreButtons(true);
					}
					// The tutorial dialog picks which tab the store opens on. Any other value
					// opens Interior.
					if (GameConstants.ManagerDialogIndex == 13)
					{
						ResetStoreButtons(true);
						StoreButtonActions("Interior");
					}
                    else if (GameConstants.ManagerDialogIndex == 18)
					{
						ResetStoreButtons(false);
						StoreButtonActions("Waiter");
					}
                    else if (GameConstants.ManagerDialogIndex == 20)
                    {
                        ResetStoreButtons(false);
                        StoreButtonActions("Bartender");
                    }
                    else if (GameConstants.ManagerDialogIndex == 30)
                    {
                        ResetStoreButtons(false);
                        StoreButtonActions("Dj");
                    }
                    else if (GameConstants.ManagerDialogIndex == 32)
                    {
                        ResetStoreButtons(true);
                        StoreButtonActions("Misc");
                    }
					else
					{
						ResetStoreButtons(true);
						StoreButtonActions("Interior");
					}
					// The panel starts at x 7.22 and slides to x 0.08. In the tutorial, the
					// pointer is hidden during the slide and shown again when it ends.
					AllPopups[1].Popups[0].transform.localPosition = new Vector3(7.22f, -0.08f, -0.72f);
                    ExtraGOs[1].SetActive(false);
					HOTween.To(AllPopups[1].Popups[0].transform, 0.8f, new TweenParms().Prop("localPosition", new PlugVector3X(0.08f), false).OnStart(() => { if (GameConstants.IsTutorialOn) ManagerRef.PointerIcon.gameObject.SetActive(false); }).OnComplete(() => { if (GameConstants.IsTutorialOn) ManagerRef.PointerIcon.gameObject.SetActive(true); }).Ease(EaseType.EaseOutQuint));
					CanDragCamera = false;
					CanInteractWithNC = false;

				}
				else
				{
                    ShowHideFadeScreen(0, false);
                    // Closing slides the panel back to x 7.22, then deactivates every object in
                    // the store group. At dialog 20 it then opens the level-up popup.
                    HOTween.To(AllPopups[1].Popups[0].transform, 0.8f, new TweenParms().Prop("localPosition", new PlugVector3X(7.22f), false).OnComplete(() =>
						{
							for (int i = 0; i < AllPopups[1].Popups.Length; i++)
							{
								AllPopups[1].Popups[i].SetActive(false);
							}

                            if(GameConstants.ManagerDialogIndex==20)
                            {
                                StartCoroutine("ButtonActions","OpenLevelUpPopup");
                            }
						}).Ease(EaseType.EaseInQuint));
					CanDragCamera = true;
					CanInteractWithNC = true;
					EnableButtons();
					// The tutorial re-hides the HUD buttons that EnableButtons just showed. At
					// dialog 31 it also shows ExtraGOs[1].
					if (GameConstants.IsTutorialOn)
					{
						HideButtons(-1);
                        if(GameConstants.ManagerDialogIndex==31)
                        {
                            ExtraGOs[1].SetActive(true);
                        }
					}
				}

				break;
			case "CloseStorePopup":
				// Same slide-out as the closing half of OpenStore, but without the tutorial
				// checks.
				HOTween.To(AllPopups[1].Popups[0].transform, 0.8f, new TweenParms().Prop("localPosition", new PlugVector3X(7.22f), false).OnComplete(() =>
					{
						for (int i = 0; i < AllPopups[1].Popups.Length; i++)
						{
							AllPopups[1].Popups[i].SetActive(false);
						}
					}).Ease(EaseType.EaseInQuint));
				ShowHideFadeScreen(0, false);
				EnableButtons();
				CanDragCamera = true;
				CanInteractWithNC = true;
                PlayThisAudio(AudClips[1]);
                break;
            case "OpenNamingPanal":
                // Only moves the camera. The NamePlate tween's completion shows the name input
                // during the tutorial.
                FocusOn("NamePlate");
                break;
            case "CloseCustPopup":
                // Slides the customer popup to x 1.5, then deactivates it.
                HOTween.To(CustDetails.Popup.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(1.5f, 0.21f, -5.21f), false).OnComplete(()=>{
                    CustDetails.Popup.SetActive(false);
                }).Ease(EaseType.EaseInCubic));
                break;
		}
		yield return 0;
	}

    /// <summary>
    /// Resets the sub-tabs (indexes 2 and up) to the unselected sprite with black text and writes
    /// the five labels for the chosen top tab. The chosen top tab gets the "UpperTab" sprite and
    /// white text.
    /// </summary>
    void ResetStoreButtons(bool IsInteriorTab)
    {

        for (int p = 2; p < AllPopups[0].Popups.Length; p++)
        {
            AllPopups[0].Popups[p].GetComponent<tk2dSprite>().SetSprite("UpperTab_a");
            LocalizedTexts[p].color = new Color32(0, 0, 0, 255);

        }


        LocalizedTexts[0].text = "Staff";
        LocalizedTexts[1].text = "Interior";

        if (IsInteriorTab)
        {
            LocalizedTexts[2].text = "Furniture";
            LocalizedTexts[3].text = "Decoratives";
            LocalizedTexts[4].text = "Arcade";
            LocalizedTexts[5].text = "Flooring";
            LocalizedTexts[6].text = "Miscellaneous";
            AllPopups[0].Popups[0].GetComponent<tk2dSprite>().SetSprite("UpperTab");
            AllPopups[0].Popups[1].GetComponent<tk2dSprite>().SetSprite("UpperTab_2");
            LocalizedTexts[0].color = new Color32(0, 0, 0, 255);
            LocalizedTexts[1].color = new Color32(255, 255, 255, 255);

        }
        else
        {
            LocalizedTexts[2].text = "Waiter";
            LocalizedTexts[3].text = "Bartenders";
            LocalizedTexts[4].text = "DJ";
            LocalizedTexts[5].text = "Bouncers";
            LocalizedTexts[6].text = "Dancers";
            AllPopups[0].Popups[0].GetComponent<tk2dSprite>().SetSprite("UpperTab_2");
            AllPopups[0].Popups[1].GetComponent<tk2dSprite>().SetSprite("UpperTab");
            LocalizedTexts[1].color = new Color32(0, 0, 0, 255);
            LocalizedTexts[0].color = new Color32(255, 255, 255, 255);
        }
    }
    #endregion
    #region Store Functions
    /// <summary>
    /// Buys one unit of an ingredient. The key is the object name with spaces replaced by
    /// underscores, and the first stat is the price in coins. The player needs strictly more coins
    /// than the price, so 10 coins cannot buy a 10-coin item.
    /// </summary>
    void BuyIngredient(string str)
    {
        int Tempcoins = ServItms.GetIngredientStat(str.Replace(" ", "_"))[0];
        if (GameConstants.TotalCoins > Tempcoins)
        {
            PlayThisAudio(AudClips[12]);
            int quantity = GameConstants.GetIngredientsQuantity(str.Replace(" ", "_"));
            quantity++;
            Debug.Log(str+"................."+quantity);
            GameConstants.SetIngredientsQuantity(str.Replace(" ", "_"), quantity);
            GameConstants.TotalCoins -= Tempcoins;
            UpdateCoins();
        }
    }

    /// <summary>
    /// Parses the item code from the collider name: characters 0–1 are the category and 3–4 the
    /// number. For example, "WT_02" gives "WT" and "02", and hires Waiter_02. int.Parse throws if
    /// the price text is not a whole number.
    /// </summary>
    void BuyStoreItems(string str, string prc)
    {
        int price = int.Parse(prc);
        if (GameConstants.TotalCash >= price)
        {
            PlayThisAudio(AudClips[12]);
            string tag = str.Substring(0, 2);
            string num = str.Substring(3, 2);

            if (tag == "TB")
            {
                // During the tutorial only item 01 of each category can be bought. Other items
                // return before any cash is taken.
                if (GameConstants.IsTutorialOn)
                {
                    if (num != "01")
                    {
                        return;
                    }
                }
                StartCoroutine("PlaceTable", str.Substring(3, 2)); 
            }
            else if (tag == "WT")
            {
                if (GameConstants.IsTutorialOn)
                {
                    if (num != "01")
                    {
                        return;
                    }
                }
				HireStaff("Waiter", num);
			}
			else if (tag == "BT")
			{
                if (GameConstants.IsTutorialOn)
                {
                    if (num != "01")
                    {
                        return;
                    }
                }
				HireStaff("Bartender", num);
			}
			else if (tag == "DJ")
			{
                if (GameConstants.IsTutorialOn)
                {
                    if (num != "01")
                    {
                        return;
                    }
                }
				HireStaff("DJ", num);
			}
			else if (tag == "DS")
			{
                if (GameConstants.IsTutorialOn)
                {
                    if (num != "01")
                    {
                        return;
                    }
                }
				HireStaff("DS", num);
			}
            // Cash is taken after placement or hiring has started. Unity runs PlaceTable up to its
            // first yield inside StartCoroutine, so the table already exists at this point.
            GameConstants.TotalCash -= price;
			UpdateCoins();
            int tempXPvalue = 0;

            // XP is awarded by price bracket, checked from the highest down. For example, a price
            // of 20000 falls in the 15000 bracket and gives 60 XP. A price of 0 gives 0 XP.
            if (price >= 250000)
                tempXPvalue = 3000;
            else if (price >= 200000)
                tempXPvalue = 2500;
            else if (price >= 150000)
                tempXPvalue = 2000;
            else if (price >= 100000)
                tempXPvalue = 1500;
            else if (price >= 75000)
                tempXPvalue = 1000;
            else if (price >= 50000)
                tempXPvalue = 500;
            else if (price >= 30000)
                tempXPvalue = 150;
            else if (price >= 15000)
                tempXPvalue = 60;
            else if (price >= 5000)
                tempXPvalue = 30;
            else if (price >= 1000)
                tempXPvalue = 15;
            else if (price >= 500)
                tempXPvalue = 12;
            else if (price >= 100)
                tempXPvalue = 8;
            else if (price >= 1)
                tempXPvalue = 5;

            UpdateXPMeter(tempXPvalue);
		}
	}
    #endregion
    #region Waiter Functions
    /// <summary>
    /// Sends the first idle waiter in NCChars[1] to the given object and marks them as walking for
    /// the order. Returns that waiter, or null when every waiter is busy or the list is empty.
    /// </summary>
    public GameObject AssignWaiterToCustomer(GameObject go)
	{
		for (int index = 0; index < NCChars[1].Characters.Count; index++)
		{
			if (NCChars[1].Characters[index].GetComponent<Waiter>().CurrentStatus == GameConstants.WtrSts.Idle)
			{
				Waiter TempWaiter = NCChars[1].Characters[index].GetComponent<Waiter>();
				TempWaiter.SendMeTo(go);
				TempWaiter.CurrentStatus = GameConstants.WtrSts.WalkingForOrder;
				return NCChars[1].Characters[index];
			}
			else
			{
				if (index == NCChars[1].Characters.Count - 1)
				{
					Debug.Log("All waiters busy");
				}
			}
		}
		return null;
	}
	#endregion

	#region Store
	/// <summary>
	/// A top-tab name relabels the five sub-tabs and then selects the first one by calling itself.
	/// A sub-tab name highlights its tab and shows its row, where row n is AllPopups[1].Popups[n].
	/// Nothing runs while GoJustOnceInStore is false.
	/// </summary>
	public void StoreButtonActions(string str)
	{
		if (!GoJustOnceInStore)
		{
			return;
		}
        PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
		switch (str)
		{
			case "Interior":
				ResetStoreButtons(true);
                AllPopups[0].Popups[0].GetComponent<tk2dSprite>().SetSprite("UpperTab");
                AllPopups[0].Popups[1].GetComponent<tk2dSprite>().SetSprite("UpperTab_2");
				AllPopups[0].Popups[2].GetComponent<tk2dButton>().value = "Furniture";
				AllPopups[0].Popups[3].GetComponent<tk2dButton>().value = "Decorative";
				AllPopups[0].Popups[4].GetComponent<tk2dButton>().value = "Machine";
				AllPopups[0].Popups[5].GetComponent<tk2dButton>().value = "Flooring";
				AllPopups[0].Popups[6].GetComponent<tk2dButton>().value = "Misc";
                // The recursive call passes the same gate and plays the button sound a second
                // time.
                StoreButtonActions("Furniture");
				break;
			case "Staff":
				ResetStoreButtons(false);
                AllPopups[0].Popups[0].GetComponent<tk2dSprite>().SetSprite("UpperTab_2");
                AllPopups[0].Popups[1].GetComponent<tk2dSprite>().SetSprite("UpperTab");

				AllPopups[0].Popups[2].GetComponent<tk2dButton>().value = "Waiter";
				AllPopups[0].Popups[3].GetComponent<tk2dButton>().value = "Bartender";
				AllPopups[0].Popups[4].GetComponent<tk2dButton>().value = "Dj";
				AllPopups[0].Popups[5].GetComponent<tk2dButton>().value = "Bouncer";
				AllPopups[0].Popups[6].GetComponent<tk2dButton>().value = "Dancer";
                StoreButtonActions("Waiter");
                break;
			case "Furniture":
				HighlightTabs(2);
				EnableDisableStoreRows(1);
				// At the furniture step (dialog 13) the pointer moves onto the item, and further
				// tab presses are blocked until OpenStore runs again. The Misc, Waiter, Bartender
				// and Dj steps below do the same at dialogs 32, 18, 20 and 30.
				if (GameConstants.ManagerDialogIndex == 13)
				{
                    ManagerRef.PointerIcon.gameObject.SetActive(true);
					ManagerRef.MovePointer(new Vector3(-0.958f, 0, 8f));
					GoJustOnceInStore = false;
				}
				break;
			case "Decorative":
				HighlightTabs(3);
				EnableDisableStoreRows(2);
				break;
			case "Machine":
				HighlightTabs(4);
				EnableDisableStoreRows(3);
				break;
			case "Flooring":
				HighlightTabs(5);
				EnableDisableStoreRows(4);
				break;
			case "Misc":
				HighlightTabs(6);
				EnableDisableStoreRows(5);
				if (GameConstants.ManagerDialogIndex == 32)
				{
                    ManagerRef.PointerIcon.gameObject.SetActive(true);
					ManagerRef.MovePointer(new Vector3(-1.06f, -0.09f, 8f));
					GoJustOnceInStore = false;
				}
				break;
			case "Waiter":
				HighlightTabs(2);
				EnableDisableStoreRows(6);
				if (GameConstants.ManagerDialogIndex == 18)
				{
                    ManagerRef.PointerIcon.gameObject.SetActive(true);
					ManagerRef.MovePointer(new Vector3(-1f, 0, 8.9f));
					GoJustOnceInStore = false;
				}
				break;
            case "Bartender":
				HighlightTabs(3);
				EnableDisableStoreRows(7);
                if (GameConstants.ManagerDialogIndex == 20)
                {
                    ManagerRef.PointerIcon.gameObject.SetActive(true);
                    ManagerRef.MovePointer(new Vector3(-1f, 0, 8.9f));
                    GoJustOnceInStore = false;
                }
				break;
			case "Dj":
				HighlightTabs(4);
				EnableDisableStoreRows(8);
                if (GameConstants.ManagerDialogIndex == 30)
                {
                    ManagerRef.PointerIcon.gameObject.SetActive(true);
                    ManagerRef.MovePointer(new Vector3(-1f, 0, 8.9f));
                    GoJustOnceInStore = false;
                }
				break;
			case "Bouncer":
				HighlightTabs(5);
				EnableDisableStoreRows(9);
				break;
			case "Dancer":
				HighlightTabs(6);
				EnableDisableStoreRows(10);
				break;
		}
	}

	/// <summary>
	/// Sub-tabs run from index 2 upward. The selected one gets "UpperTab_a" with white text, the
	/// others "UpperTab_2a" with black text.
	/// </summary>
	void HighlightTabs(int TabNo)
	{
		
        for (int p = 2; p < AllPopups[0].Popups.Length; p++)
        {
            if (p==TabNo)
            {
                AllPopups[0].Popups[p].GetComponent<tk2dSprite>().SetSprite("UpperTab_a");
                LocalizedTexts[p].color = new Color32(255, 255, 255, 255);
            }
            else
            {
                AllPopups[0].Popups[p].GetComponent<tk2dSprite>().SetSprite("UpperTab_2a");
                LocalizedTexts[p].color = new Color32(0, 0, 0, 255);
            }
        }
	}

	/// <summary>
	/// Spawns the bought table at a fixed spot and puts it straight into placement mode, like a
	/// long press. A refused drop leaves it at the spawn point.
	/// </summary>
	IEnumerator PlaceTable(string str)
	{
		// Adds 5 XP, on top of the price-based XP that BuyStoreItems adds after this coroutine
		// yields.
		UpdateXPMeter(5); 
        PlayThisAudio(AudClips[10]);
		ExtraGOs[0].SetActive(true);
        GameObject go = (GameObject)Instantiate(Resources.Load("Furniture/Tables/TB_" + str), new Vector3(-2.7f, 0.38f, 11.52f), Quaternion.Euler(0, 0, 0));
		go.transform.parent = ExtraGOs[3].transform;
        ObjectToMove = go.transform;
        ObjectOriginalPosition = new Vector3(-2.7f, 0.38f, 11.52f);
		if (GameConstants.ManagerDialogIndex == 13)
		{
            ManagerRef.PointerIcon.gameObject.SetActive(false);
		}
		// The store is open during a purchase, so this toggle closes it.
		StartCoroutine("ButtonActions", "OpenStore");
		CanDragCamera = false;
		CanDragObject = true;
		CanPlaceObject = true;
		PlacementIndicator.gameObject.SetActive(true);
        if(GameConstants.IsTutorialOn)
            PlacementIndicator.transform.GetChild(0).gameObject.SetActive(true);
		PlacementIndicator.transform.parent = ObjectToMove;
		PlacementIndicator.color = Color.green;
		PlacementIndicator.scale = new Vector3(6, 6, 6);
		PlacementIndicator.transform.localPosition = new Vector3(0, 0.4f, 0);
		PlacementIndicator.transform.localRotation = Quaternion.Euler(90, 0, 0);
		// "DineTable" is the one focus target whose tween leaves camera drag off. Drags then move
		// the new table until the drop re-enables panning.
		FocusOn("DineTable");
		// Pulses the table to 1.1 scale and back, then forces it to exactly 1.
		HOTween.To(ObjectToMove, 0.1f, new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f)).Ease(EaseType.Linear).Loops(2, LoopType.Yoyo).OnComplete(() => { ObjectToMove.transform.localScale = new Vector3(1, 1, 1); }));
		yield return (new WaitForSeconds(0.8f));
		// After 0.8 seconds the tutorial moves from dialog 13 to 14, so the drop in
		// Gesture_onDraggingEndE plays the placement effects.
		if (GameConstants.ManagerDialogIndex == 13)
		{
            ManagerRef.PointerIcon.gameObject.SetActive(false);
			GameConstants.ManagerDialogIndex = 14;
			ManagerRef.StartCoroutine("SetDialogs");
		}
	}

	/// <summary>
	/// Activates only row RowIndex of the store group, from index 1 up, and deactivates the others.
	/// Index 0, the panel itself, is left alone.
	/// </summary>
	public void EnableDisableStoreRows(int RowIndex)
	{
        for (int p = 1; p < AllPopups[1].Popups.Length; p++)
        {
            if (p == RowIndex)
            {
                AllPopups[1].Popups[p].SetActive(true);
            }
            else
            {
                AllPopups[1].Popups[p].SetActive(false);
            }
        }
		// In the tutorial, the furniture row's first child is shown with scrolling turned off.
		// After dialog 29 it is also moved to a fixed position.
		if (GameConstants.IsTutorialOn && RowIndex == 1)
		{
            if (GameConstants.ManagerDialogIndex > 29)
            {
                AllPopups[1].Popups[1].transform.GetChild(0).transform.localPosition = new Vector3(-6.38f, -0.178f, -0.3f);
            }
			AllPopups[1].Popups[1].transform.GetChild(0).gameObject.SetActive(true);
			AllPopups[1].Popups[1].transform.GetChild(0).GetComponent<tk2dUIScrollableArea>().enabled = false;
		}
	}
	#endregion

	/// <summary>
	/// Spawns a staff or stage prefab from Resources at a fixed position, parents it to
	/// ExtraGOs[3], records it in NCChars and plays the placement effects. Afterwards it toggles
	/// the store, which closes it.
	/// </summary>
	public void HireStaff(string cat, string index)
	{
        PlayThisAudio(AudClips[1]);
		switch (cat)
		{
			case "Waiter":
                ManagerRef.PointerIcon.gameObject.SetActive(false);
				GameObject TempWaiterGO = (GameObject)Instantiate(Resources.Load("Staff/Waiters/Waiter_" + index), new Vector3(4f, 0.4f, 14), Quaternion.Euler(0, 180, 0));
				TempWaiterGO.transform.parent = ExtraGOs[3].transform;
				NCChars[1].Characters.Add(TempWaiterGO);
				SpawningStaffAnim.transform.position = new Vector3(4f, 0.4f, 14);
				SpawningStaffAnim.Play();
                StartCoroutine("PlayStaffPlacingEffects", TempWaiterGO.transform);
                break;
			case "Bartender":
                ManagerRef.PointerIcon.gameObject.SetActive(false);
				GameObject TempBartenderGO = (GameObject)Instantiate(Resources.Load("Staff/Bartenders/Bartender_" + index), new Vector3(-2.9f, 0.4f, 15.2f), Quaternion.Euler(0, 180, 0));
				TempBartenderGO.transform.parent = ExtraGOs[3].transform;
				SpawningStaffAnim.transform.position = new Vector3(-2.9f, 0.4f, 15.2f);
				SpawningStaffAnim.Play();
				NCChars[5].Characters.Add(TempBartenderGO);
                StartCoroutine("PlayStaffPlacingEffects", TempBartenderGO.transform);
                break;

			case "DJ":
                ManagerRef.PointerIcon.gameObject.SetActive(false);
				GameObject TempDJGO = (GameObject)Instantiate(Resources.Load("Staff/DJs/DJ_" + index), new Vector3(8.47f, 0.63f, 5), Quaternion.Euler(0, 270f, 0));
				TempDJGO.transform.parent = ExtraGOs[3].transform;
                NCChars[2].Characters.Add(TempDJGO);
                // A DJ hired at dialog 30 stays inactive. Buying a stage ("DS") activates the
                // first entry of NCChars[2].
                if(GameConstants.ManagerDialogIndex == 30)
                {
                    TempDJGO.SetActive(false);
                }
                else
                {
                    SpawningStaffAnim.transform.position = new Vector3(8.47f, 0.63f, 5);
                    SpawningStaffAnim.Play();
                    StartCoroutine("PlayStaffPlacingEffects", TempDJGO.transform);
                }
                break;
            case "DS":
                ManagerRef.PointerIcon.gameObject.SetActive(false);
                GameObject TempDSGO = (GameObject)Instantiate(Resources.Load("Furniture/DJStage/DS_" + index), new Vector3(7.6f, 1f, 5), Quaternion.Euler(0, 0, 0));
                    TempDSGO.transform.parent = ExtraGOs[3].transform;
                NCChars[2].Characters.Add(TempDSGO);
                // The stage replaces the looping clip on AudSrc with clip 6. It plays even when
                // sound is turned off, since it does not go through PlayThisAudio.
                AudSrc.clip = AudClips[6];
                AudSrc.Play();
                NCChars[2].Characters[0].SetActive(true);
                if (GameConstants.IsTutorialOn)
                {
                    // In the tutorial, buying the stage jumps straight to dialog 33.
                    GameConstants.ManagerDialogIndex = 33;
                    Debug.Log(GameConstants.ManagerDialogIndex);
                    ManagerRef.StartCoroutine("SetDialogs");
                    NCChars[2].Characters[0].SetActive(true);
                }
                
                    FocusOn("DJ");
                SpawningStaffAnim.transform.position = new Vector3(8.47f, 0.63f, 5);
                    SpawningStaffAnim.Play();
                    StartCoroutine("PlayStaffPlacingEffects", TempDSGO.transform);
                break;
		}
        // At dialog 14, hiring advances the manager dialog before the store toggle.
        if(GameConstants.ManagerDialogIndex == 14)
        {
            ManagerRef.NextDialog();
        }
		StartCoroutine("ButtonActions", "OpenStore");
	}

	/// <summary>
	/// ShowOrderItemDetails stores either an order number or "OpenMarket" in the cook button's
	/// value, and this coroutine handles both. Nothing happens at the tutorial's explanation step
	/// (2501).
	/// </summary>
	IEnumerator StartCooking(string OrdrNo)
	{
        if(GameConstants.ManagerDialogIndex == 2501)
        {
            yield break;
        }
        PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
		// Not enough ingredients: the order popup is swapped for the ingredient market.
		if (OrdrNo == "OpenMarket")
		{
			AllPopups[3].Popups[0].SetActive(false);
			AllPopups[3].Popups[2].SetActive(true);
            CanInteractWithNC = false;
			yield break;
		}

        // An empty order slot cannot be cooked.
        if (GameConstants.GetOrder(int.Parse(OrdrNo)) == string.Empty)
        {
            yield break;
        }

		// Only a timer of -1 (not started) can begin cooking, so a second press neither restarts a
		// running dish nor a finished one.
		if (GameConstants.GetOrderCookingTimer(CurrentOrderNumber) != -1)
		{
			yield break;
		}

		StartCoroutine("ShowPreparingAnim");
		// Ten seconds, matching the "00:10" label that ShowOrderItemDetails showed before cooking.
		GameConstants.SetOrderCookingTimer(CurrentOrderNumber, 10);
		UnderCookPanel.DishImage.transform.parent.gameObject.SetActive(true);
        UnderCookPanel.DishImage.SetSprite(GameConstants.GetOrder(CurrentOrderNumber));
        UnderCookPanel.DishName.text = GameConstants.GetOrder(CurrentOrderNumber).Replace("_", " ");
        UnderCookPanel.DishTimer.text = GameConstants.GetOrderCookingTimer(CurrentOrderNumber) + " sec";
        IngredientInfo[0].CookDishButton.gameObject.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            IngredientInfo[i].IngredientImage.transform.parent.gameObject.SetActive(false);
        }
        // The skip label shows the same 100 coins that FastForwardCooking charges.
        UnderCookPanel.SkipByCoins.text = "100";
        UnderCookPanel.FastForwardButton.gameObject.SetActive(true);
        UnderCookPanel.ServeButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Refreshes both currency labels from GameConstants. Call it after every change to cash or
	/// coins.
	/// </summary>
	void UpdateCoins()
	{
		CoinsText.text = GameConstants.TotalCoins.ToString();
		CashText.text = GameConstants.TotalCash.ToString();
	}

    /// <summary>
    /// Adds at most one customer to the outside queue per call, then reschedules itself outside the
    /// tutorial. The XP level sets how far the name index runs before wrapping and how many
    /// customers may exist at once.
    /// </summary>
    public void SpawnCustomers()
    {
        int dinningWaitingLimit = 0;
		int maxCustomerLimit = 0;

		// Levels 6–10 get a wrap of 5 and a cap of 3. Every other level below 20, including 0–5,
		// gets 6 and 8. Levels 20–29 get 9 and 15, 30–39 get 11 and 23, and 40 and above get 13
		// and 30.
		if (GameConstants.CurrentXPLevel > 5 && GameConstants.CurrentXPLevel < 11)
		{
			dinningWaitingLimit = 5;
			maxCustomerLimit = 3;
		}
		else if (GameConstants.CurrentXPLevel < 20)
		{
			dinningWaitingLimit = 6;
			maxCustomerLimit = 8;
		}
		else if (GameConstants.CurrentXPLevel < 30)
		{
			dinningWaitingLimit = 9;
			maxCustomerLimit = 15;
		}
		else if (GameConstants.CurrentXPLevel < 40)
		{
			dinningWaitingLimit = 11;
			maxCustomerLimit = 23;
		}
		else
		{
			dinningWaitingLimit = 13;
			maxCustomerLimit = 30;
		}
		// The tutorial always starts from name index 1.
		if (GameConstants.IsTutorialOn)
		{
			GameConstants.NextCustomerIndex = 1;
		}

      
        // Customers inside (NCChars[0]) and in the queue (NCChars[6]) both count against the cap.
        if (maxCustomerLimit > NCChars[0].Characters.Count + NCChars[6].Characters.Count)
        {
            if (GameConstants.NextCustomerIndex >= dinningWaitingLimit)
            {
                GameConstants.NextCustomerIndex = 0;
            }
				// Skips names already used, walking both lists in step. For example, with
				// CustomersNames [A, B] and CustomerNames [A, B, C] from index 0, A and B match,
				// and C spawns. The first mismatch ends the scan.
				for (int index = 0; index < CustomersNames.Count; index++)
				{
	                if (GameConstants.CustomerNames[GameConstants.NextCustomerIndex] == CustomersNames[index])
					{
						GameConstants.NextCustomerIndex++;
					}
					else
					{
						break;
					}
				}




                // The prefab is loaded from Customers/Normal by name, and the instance is renamed
                // so later name matches (orders, detail popup) use the plain name.
                GameObject TempCust= (GameObject)Instantiate(Resources.Load("Customers/Normal/" + GameConstants.CustomerNames[GameConstants.NextCustomerIndex]), new Vector3(-16, 0, -5), Quaternion.Euler(0, 0, 0));
                TempCust.name = GameConstants.CustomerNames[GameConstants.NextCustomerIndex];
                TempCust.transform.parent = ExtraGOs[3].transform;
                TempCust.GetComponent<Customer>().CustomerLevel = GameConstants.CstmrLvl.Normal;
                CustomersNames.Add(TempCust.name);
                NCChars[6].Characters.Add(TempCust);
                GameConstants.NextCustomerIndex++;
                maxCustomerLimit += 1;
        }
		if (!GameConstants.IsTutorialOn)
		{
        	// Random.Range with ints excludes the maximum, so the next spawn comes 10 to 19
        	// seconds later.
        	Invoke("SpawnCustomers", UnityEngine.Random.Range(10, 20));
		}
    }

	/// <summary>
	/// Called every 0.1 seconds while the bar popup is open. A positive timer is shown as "0:SS
	/// sec", so 7 becomes "0:07 sec". At 0 it shows "00:00" and swaps the skip button for the serve
	/// button. A timer of -1 changes nothing.
	/// </summary>
	void KeepCheckingOrders()
	{
		if (GameConstants.GetOrderCookingTimer(CurrentOrderNumber) > 0)
		{
			UnderCookPanel.DishTimer.text = string.Format("0:{0:00}", GameConstants.GetOrderCookingTimer(CurrentOrderNumber)) + " sec";
		}
		else if (GameConstants.GetOrderCookingTimer(CurrentOrderNumber) == 0)
		{
			UnderCookPanel.DishTimer.text = "00:00";
			UnderCookPanel.FastForwardButton.gameObject.SetActive(false);
			// The bounce plays only when the serve button first appears, so the 0.1-second polling
			// does not restart it.
			if (!UnderCookPanel.ServeButton.gameObject.activeSelf)
			{
				UnderCookPanel.ServeButton.gameObject.SetActive(true);
				HOTween.To(UnderCookPanel.ServeButton.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 1.05f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseOutBounce));
				HOTween.To(ExtraGOs[2].transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 1.05f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseOutBounce));
			}
		}
	}

	/// <summary>
	/// A filled slot shows the dish sprite named by the order key, its name with underscores turned
	/// into spaces ("Dish_Name" becomes "Dish Name"), a white icon, the customer's sprite and the
	/// first word of the customer's name. An empty slot is greyed and the cooking panel is hidden.
	/// </summary>
	void VerifyOrdersInPopup(int ordrno)
	{
		if (GameConstants.GetOrder(ordrno) != "")
		{
			string orderNm = GameConstants.GetOrder(ordrno);
			OrdersList[ordrno - 1].CurrentDishImage.gameObject.SetActive(true);
			OrdersList[ordrno - 1].CurrentDishImage.SetSprite(orderNm);
			OrdersList[ordrno - 1].CurrentDishName.text = orderNm.Replace("_", " ");
			OrdersList[ordrno - 1].OrderIcon.color = new Color32(255, 255, 255, 255);
			OrdersList[ordrno - 1].CustomerImage.gameObject.SetActive(true);
			OrdersList[ordrno - 1].CustomerImage.SetSprite(GameConstants.GetCustomerNameForOrder(ordrno).Replace(" ", "_"));
			string[] custTxt = GameConstants.GetCustomerNameForOrder(ordrno).Split(' ');
			OrdersList[ordrno - 1].CustomerName.text = custTxt[0];
			for (int cnt = 0; cnt < OrdersList.Length; cnt++)
			{
				if (GameConstants.GetOrderCookingTimer(cnt) > 0)
				{
					return;
				}
			}
		
		}
		else
		{
			OrdersList[ordrno - 1].CurrentDishImage.gameObject.SetActive(false);
			OrdersList[ordrno - 1].CurrentDishName.text = " ";
			OrdersList[ordrno - 1].OrderIcon.color = new Color32(100, 100, 100, 255);
			OrdersList[ordrno - 1].CustomerImage.gameObject.SetActive(false);
			OrdersList[ordrno - 1].CustomerName.text = string.Empty;

			UnderCookPanel.DishTimer.text = string.Empty;
			UnderCookPanel.FastForwardButton.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Selects an order and builds its detail view in one of three states. An empty order blanks
	/// the four rows. An order that is cooking or ready (timer of 0 or more) shows the cooking
	/// panel. An order not yet started (timer -1) lists its ingredients with availability ticks.
	/// </summary>
	void ShowOrderItemDetails(string OrderNo)
	{
		CurrentOrderNumber = int.Parse(OrderNo);
        PlayThisAudio(AudClips[(int)AUDIO.UIBUTTON]);
		if (GameConstants.GetOrder(CurrentOrderNumber) == string.Empty)
		{
			IngredientInfo[CurrentOrderNumber - 1].CookDishButton.gameObject.SetActive(false);
			for (int index = 0; index < 4; index++)
			{
				IngredientInfo[index].IngredientImage.transform.parent.gameObject.SetActive(true);
				IngredientInfo[index].IngredientImage.gameObject.SetActive(false);
				IngredientInfo[index].IngredientQuantity.text = string.Empty;
				IngredientInfo[index].IngredientName.text = string.Empty;
				IngredientInfo[index].IngredientAvailableIcon.gameObject.SetActive(false);
			}
			return;
		}
		else
		{
			string ordr = GameConstants.GetOrder(CurrentOrderNumber);
			IngredientInfo[0].NotEnoughIngredientsMessage.gameObject.SetActive(false);
			IngredientInfo[CurrentOrderNumber - 1].CookDishButton.gameObject.SetActive(true);

			if (GameConstants.GetOrderCookingTimer(CurrentOrderNumber) >= 0)
			{
				UnderCookPanel.DishImage.SetSprite(ordr);
				UnderCookPanel.DishImage.gameObject.SetActive(true);
				UnderCookPanel.DishName.text = ordr.Replace("_", " ");
                IngredientInfo[0].CookDishButton.gameObject.SetActive(false);
                for (int i = 0; i < 4; i++)
                {
                    IngredientInfo[i].IngredientImage.transform.parent.gameObject.SetActive(false);
                }

                // Still cooking shows the skip button. A timer of 0 shows and bounces the serve
                // button.
                if (GameConstants.GetOrderCookingTimer(CurrentOrderNumber) > 0)
                {
                    UnderCookPanel.FastForwardButton.gameObject.SetActive(true);
                    UnderCookPanel.ServeButton.gameObject.SetActive(false);
                    UnderCookPanel.ServeButton.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    UnderCookPanel.ServeButton.transform.parent.gameObject.SetActive(true);
                    UnderCookPanel.FastForwardButton.gameObject.SetActive(false);
                    UnderCookPanel.ServeButton.gameObject.SetActive(true);
                    HOTween.To(UnderCookPanel.ServeButton.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 1.05f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseOutBounce));
                }
            }
            else
            {
                bool DishIsReady = true;
                IngredientInfo[0].CookDishButton.gameObject.SetActive(true);
                UnderCookPanel.ServeButton.transform.parent.gameObject.SetActive(false);
                LocalizedTexts[7].text = "Prepare";

                for (int i = 0; i < 4; i++)
                {
                    IngredientInfo[i].IngredientImage.transform.parent.gameObject.SetActive(true);
                    IngredientInfo[i].IngredientImage.gameObject.SetActive(false);
                    IngredientInfo[i].IngredientQuantity.text = string.Empty;
                    IngredientInfo[i].IngredientName.text = string.Empty;
                    IngredientInfo[i].IngredientAvailableIcon.gameObject.SetActive(false);
                }
				for (int index = 0; index < ServItms.GetIngredients(ordr).Length; index++)
				{
					IngredientInfo[index].IngredientImage.gameObject.SetActive(true);				
					IngredientInfo[index].IngredientImage.SetSprite(ServItms.GetIngredients(ordr)[index]);
					// Each dish needs one of each ingredient, so the label reads "1/" followed by
					// the stock. For example, 3 in stock reads "1/3".
					IngredientInfo[index].IngredientQuantity.text = "1/" + GameConstants.GetIngredientsQuantity(ServItms.GetIngredients(ordr)[index]);
					IngredientInfo[index].IngredientName.text = ServItms.GetIngredients(ordr)[index].Replace("_", " ");
					IngredientInfo[index].IngredientAvailableIcon.gameObject.SetActive(true);
					// During the tutorial every ingredient counts as available, so the dish can
					// always be prepared.
					if (GameConstants.GetIngredientsQuantity(ServItms.GetIngredients(ordr)[index]) >= 1 || GameConstants.IsTutorialOn)
					{
						IngredientInfo[index].IngredientAvailableIcon.SetSprite("TickMark");
                        IngredientInfo[index].IngredientAvailableIcon.color = new Color32(0, 255, 0, 255);
					}
					else
					{
						IngredientInfo[index].IngredientAvailableIcon.SetSprite("TickMark");
                        IngredientInfo[index].IngredientAvailableIcon.color = new Color32(255, 0, 0, 255);
                        DishIsReady = false;
					}
				}

                // When everything is in stock, the button carries the order number for
                // StartCooking. Otherwise it carries "OpenMarket" and its label reads "Store".
                if (DishIsReady)
                {
                    IngredientInfo[CurrentOrderNumber - 1].CookTimerText.text = "00:10";
                    IngredientInfo[CurrentOrderNumber - 1].CookDishButton.value = OrderNo;
                }
                else
                {
                    IngredientInfo[CurrentOrderNumber - 1].CookTimerText.text = "00:10";
                    IngredientInfo[CurrentOrderNumber - 1].CookDishButton.value = "OpenMarket";
                    LocalizedTexts[7].text = "Store";
                }
			}
		}
	}

	/// <summary>
	/// Plays the completion sound for any order. The serve button only appears if the finished
	/// order is the one currently on screen.
	/// </summary>
	public void CookingComplete(int OrderNo)
	{
        PlayThisAudio(AudClips[8]);
        if (CurrentOrderNumber == OrderNo)
        {
            UnderCookPanel.FastForwardButton.gameObject.SetActive(false);
            UnderCookPanel.ServeButton.gameObject.SetActive(true);
            HOTween.To(UnderCookPanel.ServeButton.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 1.05f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseOutBounce));
        }
	}

	void CollectedOrder(string CustomerName)
	{

	}

	#region Move Camera

	/// <summary>
	/// Turns off camera drag and tweens the camera rig to a fixed spot at height 40 over 0.5
	/// seconds (2 seconds for OutsideNC). Most targets turn drag back on when the tween completes.
	/// "DineTable", "NamePlate" and unknown names leave it off.
	/// </summary>
	public void FocusOn(string ObjectName)
	{
		CanDragCamera = false;
		switch (ObjectName)
		{
			case "DanceFloor":
				HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-44.4f, 40, -44.4f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				break;
			case "Entrance":
				HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-58, 40, -54), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				break;
			case "DineTable":
				HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-46.16f, 40, -38.78f), false).Ease(EaseType.EaseOutCirc));
				break;
			case "Table":
				HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-43.33f, 40, -38.1f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				break;
			case "Center":
                HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-45, 40, -45), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				break;
			case "OutsideNC":
				HOTween.To(transform.parent, 2, new TweenParms().Prop("position", new Vector3(-57.6f, 40, -54.3f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				// In the tutorial, the view outside the club also narrows the camera's field of
				// view to 10.
				if (GameConstants.IsTutorialOn)
				{
					HOTween.To(Camera.main, 2, new TweenParms().Prop("fov", 10, false).Ease(EaseType.EaseOutCirc));
				}
				break;
			case "FirstCustomerOutsideNC":
                HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-55f, 40, -45), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
				break;
            case "DJ":
                HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-34.34f, 40, -45.74f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
                break;
            case "NamePlate":
                // In the tutorial, the tween's completion drops the sign at ExtraGOs[11] from y
                // 19.21 to 5.5, shows the name input and plays the placement effect.
                // SubmitClubName then turns camera drag back on.
                HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-54, 40, -26.4f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { 
                    if(GameConstants.IsTutorialOn)
                    {
                        ExtraGOs[11].SetActive(true);
                        NamingInput.transform.parent.gameObject.SetActive(true);
                        ExtraGOs[11].transform.localPosition = new Vector3(-15.06f, 19.21f, 23.19f);
                        HOTween.To(ExtraGOs[11].transform, 0.3f, new TweenParms().Prop("localPosition",new Vector3(-15.06f, 5.5f, 23.19f), false).OnComplete(()=>{
                            StartCoroutine("PlayStaffPlacingEffects", ExtraGOs[11].transform);
                        }));
                        
                    }
                }));
                break;
		case "CustomerOutsideNC":
			HOTween.To(transform.parent, 0.5f, new TweenParms().Prop("position", new Vector3(-58.3f, 40, -46.5f), false).Ease(EaseType.EaseOutCirc).OnComplete(() => { CanDragCamera = true; }));
			break;
		}
	}
	#endregion

	#region XP Update
	/// <summary>
	/// Adds XP and widens the HUD bar. A bar reaching 250 wide opens the level-up popup. During the
	/// tutorial no XP is given.
	/// </summary>
	public void UpdateXPMeter(int deltaXP)
	{
		if (GameConstants.IsTutorialOn)
		{
			return;
		}
		// Every operand is an int, so the division truncates before CeilToInt. For example, 5 XP
		// at a target of 100 gives 500 / 250 = 2 parts.
		int xpParts = Mathf.CeilToInt(deltaXP * GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel] / 250);
		GameConstants.CurrentXP += deltaXP;
		while (xpParts > 0)
		{
			// Each pass widens the bar by the parts still remaining, so n parts add n + (n-1) + …
			// + 1. Two parts add 2 + 1 = 3 width.
			float tempXp = hudItems.XPBar.dimensions.x + xpParts;
			hudItems.XPBar.dimensions = new Vector2(tempXp, 50);
			xpParts--;
			// A width of 250 counts as a full bar. It opens the level-up popup, which raises the
			// level and resets the bar to 20, the empty width, when it closes.
			if (hudItems.XPBar.dimensions.x >= 250)
			{
				StartCoroutine("ButtonActions", "OpenLevelUpPopup");
				break;
			}
		}
		hudItems.CurrentXP.text = GameConstants.CurrentXP + "/" + GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];
	}
	#endregion

	#region Misc Functions

	/// <summary>
	/// fadeValue is the target alpha, from 0 to 255, and callers use 200 to dim. Showing activates
	/// the overlay when the tween starts. Hiding tweens the alpha to 0 and deactivates the overlay
	/// when it finishes.
	/// </summary>
	public void ShowHideFadeScreen(byte fadeValue, bool status)
	{
		if (status)
		{
			HOTween.To(FadeScreen, 0.5f, new TweenParms().Prop("color", (Color)new Color32(0, 0, 0, fadeValue)).OnStart(() => { FadeScreen.gameObject.SetActive(true); }).Ease(EaseType.Linear));
		}
		else
		{
			HOTween.To(FadeScreen, 0.5f, new TweenParms().Prop("color", (Color)new Color32(0, 0, 0, 0)).OnComplete(() => { FadeScreen.gameObject.SetActive(false); }).Ease(EaseType.Linear));
		}
	}

	/// <summary>
	/// Lowers the volume by 0.05 every 0.1 seconds until it drops below 0.1. From 1.0 that takes
	/// about 19 steps. Raising adds 0.05 per step until the volume passes 0.15.
	/// </summary>
	IEnumerator FadeInOutMusic(bool status)
	{
		if (status)
		{
			while (AudSrc.volume >= 0.1f)
			{
				AudSrc.volume -= 0.05f;
				yield return new WaitForSeconds(0.1f);
			}
		}
		else
		{
			while (AudSrc.volume <= 0.15f)
			{
				AudSrc.volume += 0.05f;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

    /// <summary>
    /// Each queued customer still waiting outside, or with status value 0, is given its list index
    /// as its queue slot and told to reposition. A random pause of 0.1–0.4 seconds follows each
    /// entry, so customers move one after another.
    /// </summary>
    IEnumerator RepositionCustomersOutsideNC()
    {
        for (int i = 0; i < NCChars[6].Characters.Count; i++)
        {
            Customer cst = NCChars[6].Characters[i].GetComponent<Customer>();
            if (cst.CurrentStatus == GameConstants.CstmrSts.WaitingOutsideClub || cst.CurrentStatus == 0)
            {
                cst.OutsideNCPosIndex = i;
                cst.SendMessage("ReposOutside");
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.4f));
        }
    }

    /// <summary>
    /// Plays the first particle burst and clip 15 after 0.7 seconds, and the second burst 1.5
    /// seconds later, both 0.4 above the table. At dialog 14 it also posts a screenshot, opens the
    /// level-up popup and advances the dialog one second after that.
    /// </summary>
    IEnumerator PlayTablePlacingEffects(Transform PlacedObject)
    {
        yield return new WaitForSeconds(0.7f);
        ObjectPlaceParticles[0].transform.position = new Vector3(PlacedObject.position.x, PlacedObject.position.y + 0.4f, PlacedObject.position.z);
        ObjectPlaceParticles[0].Play();
        PlayThisAudio(AudClips[15]);
        yield return new WaitForSeconds(1.5f);
        ObjectPlaceParticles[1].transform.position = new Vector3(PlacedObject.position.x, PlacedObject.position.y + 0.4f, PlacedObject.position.z);
        ObjectPlaceParticles[1].Play();
		if (GameConstants.ManagerDialogIndex == 14)
		{
			yield return new WaitForSeconds(1f);
			SocialPosts.SocialPostRef.SetPlayerPost("Photo_Gaming", "Screenshot");
			StartCoroutine("ButtonActions","OpenLevelUpPopup");
			ManagerRef.NextDialog();
		}
    }

    IEnumerator PlayStaffPlacingEffects(Transform PlacedObject)
    {
        yield return new WaitForSeconds(0.7f);
        
        // An object named "banner" gets its burst at a fixed position instead of above its own
        // transform.
        if (PlacedObject.name == "banner")
        {
            ObjectPlaceParticles[0].transform.position = new Vector3(-14, 0.64f, 23.19f);
        }
        else
        {
            ObjectPlaceParticles[0].transform.position = new Vector3(PlacedObject.position.x, PlacedObject.position.y + 0.4f, PlacedObject.position.z);
        }
        ObjectPlaceParticles[0].Play();
        PlayThisAudio(AudClips[10]);
    }

	/// <summary>
	/// Moves ExtraGOs[4] over the target on x and z but keeps its own height.
	/// </summary>
	public void CallSpotlight(Transform TargetObject)
	{
        ExtraGOs[4].SetActive(true);
        ExtraGOs[4].transform.position = new Vector3(TargetObject.position.x, Ref.ExtraGOs[4].transform.position.y, TargetObject.position.z);
	}

    /// <summary>
    /// Bound to the name input's submit event in OnEnable. It stores the club name, clears and
    /// hides the input, and restores camera drag and world taps. At tutorial dialog 43 it also
    /// advances the dialog.
    /// </summary>
    public void SubmitClubName(string SubmitedName)
    {
        NamingOutput.text = SubmitedName +string.Empty;
        GameConstants.ClubName = SubmitedName;
        NamingInput.text = string.Empty;
        CanDragCamera = true;
        CanInteractWithNC = true;
        NamingInput.transform.parent.gameObject.SetActive(false);
        PlayThisAudio(AudClips[10]);
        Debug.Log(GameConstants.ManagerDialogIndex);
        if (GameConstants.IsTutorialOn && GameConstants.ManagerDialogIndex == 43)
        {
            ManagerRef.NextDialog();
        }
        ExtraGOs[12].GetComponent<ParticleSystem>().Play();
    }

    public void HoverDanceFloorLights()
    {
        // A relative 359° turn on z over 10 seconds. A loop count of -1 repeats it forever, back
        // and forth.
        HOTween.To(DanceFloorLights[0].transform, 10, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 0, 359), true).Ease(EaseType.Linear).Loops(-1, LoopType.YoyoInverse));
    }

	public void IngredientRefilled(int i)
	{
		
	}

    /// <summary>
    /// Hides the pending-order badge when the count is zero or less. Otherwise it sets the text to
    /// "+N" and bounces the badge from local y -0.9 to 0.7.
    /// </summary>
    public void NotifyOrder()
    {
        if (GameConstants.TotalPendingOrder <= 0)
        {
            ExtraGOs[5].SetActive(false);
            ExtraGOs[5].transform.position = new Vector3(-5.6f, -0.7f, -0.61f);
        }
        else
        {
            ExtraGOs[5].transform.localPosition = new Vector3(-5.6f, -0.9f, -0.61f);
            ExtraGOs[5].SetActive(true);
            ExtraGOs[6].GetComponent<tk2dTextMesh>().text = "+"+GameConstants.TotalPendingOrder;
            HOTween.To(ExtraGOs[5].transform, 0.3f, new TweenParms().Ease(EaseType.EaseOutBounce).Prop("localPosition",new Vector3(-5.6f, 0.7f, -0.61f),false));
        }
    }

    /// <summary>
    /// When posts are pending, the badge at ExtraGOs[9] scales up from zero, then the "+N" label
    /// slides in. With none pending, both are hidden and reset to their start scale and position,
    /// so the next show animates again.
    /// </summary>
    public void NotifySocialMedia()
    {
        if (GameConstants.TotalPendingPosts <= 0)
        {
            ExtraGOs[9].SetActive(false);
            ExtraGOs[9].transform.localScale = new Vector3(0f, 0f, 0f);
            ExtraGOs[10].SetActive(false);
            ExtraGOs[10].transform.localPosition = new Vector3(0f, -0.4f, -0.1f);
        }
        else
        {
            ExtraGOs[9].SetActive(true);
            HOTween.To(ExtraGOs[9].transform, 0.3f, new TweenParms().Ease(EaseType.EaseInBounce).Prop("localScale", new Vector3(1f, 1f, 1f), false).OnComplete(()=>{
                ExtraGOs[10].GetComponent<tk2dTextMesh>().text = "+" + GameConstants.TotalPendingPosts;
                ExtraGOs[10].SetActive(true);
                HOTween.To(ExtraGOs[10].transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0, 0.0035f, -0.1f), false));
            }));
        }
    }

	/// <summary>
	/// An index of 0 or more shows only that HUD button. A negative index hides them all.
	/// </summary>
	public void HideButtons(int ButtonIndex)
	{
		if (ButtonIndex >= 0)
		{
            for (int p = 0; p < AllPopups[5].Popups.Length; p++)
            {
                if (p == ButtonIndex)
                {
                    AllPopups[5].Popups[p].SetActive(true);
                }
                else
                {
                    AllPopups[5].Popups[p].SetActive(false);
                }
            }
		}
		else
		{
            for (int p = 0; p < AllPopups[5].Popups.Length; p++)
            {
                AllPopups[5].Popups[p].SetActive(false);
            }
		}
	}

	/// <summary>
	/// Shows every HUD button. During the tutorial button 1 stays hidden.
	/// </summary>
	public void EnableButtons()
	{
        for (int p = 0; p < AllPopups[5].Popups.Length; p++)
        {
            AllPopups[5].Popups[p].SetActive(true);
        }
        if(GameConstants.IsTutorialOn)
        {
            AllPopups[5].Popups[1].SetActive(false);
        }
	}

    /// <summary>
    /// One-shot sounds respect the sound setting. The looping clip set directly on AudSrc does not
    /// go through here.
    /// </summary>
    public void PlayThisAudio(AudioClip ac)
    {
        if(GameConstants.IsSoundEnabled)
        AudSrc.PlayOneShot(ac);
    }

    /// <summary>
    /// Plays the clip as a one-shot, then starts a new instance of itself after 0.02 seconds. It
    /// keeps going until stopped by name.
    /// </summary>
    IEnumerator PlayLoopAudio(AudioClip LoopClip)
    {
        AudSrc.PlayOneShot(LoopClip);
        yield return new WaitForSeconds(0.02f);
        StartCoroutine("PlayLoopAudio",LoopClip);
    }


    /// <summary>
    /// Both tweens are created at once. The first slides the banner to y -0.1, and the second
    /// slides it back to -0.3 after a 1.3 second delay.
    /// </summary>
    public void CallNotificationPopup(string TextKey)
    {
        AllPopups[11].Popups[1].GetComponent<tk2dTextMesh>().text = LanguageManager.Instance.GetTextValue(TextKey);
        HOTween.To(AllPopups[11].Popups[0].transform,0.3f,new TweenParms().Prop("localPosition", new Vector3(0, -0.1f, 0), false));
        HOTween.To(AllPopups[11].Popups[0].transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0, -0.3f, 0), false).Delay(1.3f));
    }

    /// <summary>
    /// Shows a localized message and scales the popup to full size. It stays open until other code
    /// closes it.
    /// </summary>
    public void CallCommonPopup(string TextKey)
    {
        AllPopups[11].Popups[3].GetComponent<tk2dTextMesh>().text = LanguageManager.Instance.GetTextValue(TextKey);
        AllPopups[11].Popups[2].SetActive(true);
        HOTween.To(AllPopups[11].Popups[2].transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1), false));
    }

    /// <summary>
    /// Fills the popup from the character's name. Likes and dislikes are comma lists, and ", "
    /// becomes a line break, so "a, b" shows on two lines.
    /// </summary>
    void OpenCustDetailPopup(GameObject Character)
    {
        MoveCustDetailPopup();
        CustDetails.CustImage.SetSprite(Character.name.Replace(" ", "_"));
        CustDetails.CustName.text =Character.name;
        CustDetails.Likes.text = GameConstants.GetCustLikes(Character.name).Replace(", ", "\n");
        CustDetails.Dislikes.text = GameConstants.GetCustDislikes(Character.name).Replace(", ", "\n");
    }

    /// <summary>
    /// Slides the popup in over 0.5 seconds, then out to x 1.5 after a 2 second delay. The exit's
    /// completion runs the tutorial steps. The checks after NextDialog see whatever index it
    /// leaves.
    /// </summary>
    public void MoveCustDetailPopup()
    {
        HOTween.To(CustDetails.Popup.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(-0.53f, 0.21f, -6), false).OnStart(()=>{
			CustDetails.Popup.SetActive(true);
		}).Ease(EaseType.EaseOutCubic));
        HOTween.To(CustDetails.Popup.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(1.5f, 0.21f, -6), false).Delay(2f).OnComplete(()=>{
            if(GameConstants.ManagerDialogIndex == 23 || GameConstants.ManagerDialogIndex == 34)
            {
                Ref.ManagerRef.NextDialog();
            }
			if (GameConstants.ManagerDialogIndex == 24)
			{
                // At dialog 24 the spotlight marks TempTutObjects, the last placed table.
                CallSpotlight(TempTutObjects.transform);
			}
			else if (GameConstants.ManagerDialogIndex == 34)
			{
                ExtraGOs[4].SetActive(false);
			}
        }));
    }
	#endregion

    #region IEnumerators

    /// <summary>
    /// Cycles the "Preparing" dots every 0.2 seconds and restarts itself by name. ClosePopups ends
    /// it with StopCoroutine.
    /// </summary>
    IEnumerator ShowPreparingAnim()
    {
        ExtraGOs[8].GetComponent<tk2dTextMesh>().text = "Preparing .";

        yield return new WaitForSeconds(0.2f);
        ExtraGOs[8].GetComponent<tk2dTextMesh>().text = "Preparing . .";

        yield return new WaitForSeconds(0.2f);
        ExtraGOs[8].GetComponent<tk2dTextMesh>().text = "Preparing . . .";

        yield return new WaitForSeconds(0.2f);
        StartCoroutine("ShowPreparingAnim");
    }

    #endregion

    #region Structs

    /// <summary>
    /// Widgets for one order slot in the bar popup, filled by VerifyOrdersInPopup.
    /// </summary>
    [Serializable]
    public class OrderIconDetails
    {
        public tk2dSprite OrderIcon;
        public tk2dSprite CustomerImage;
        public tk2dTextMesh CustomerName;
        public tk2dSprite CurrentDishImage;
        public tk2dTextMesh CurrentDishName;

    }

    /// <summary>
    /// Widgets for one ingredient row. The cook button and timer text on these entries are also
    /// used per order.
    /// </summary>
    [Serializable]
    public class IngredientsDetails
    {
        public tk2dTextMesh IngredientQuantity;
        public tk2dSprite IngredientImage;
        public tk2dTextMesh IngredientName;
        public tk2dSprite IngredientAvailableIcon;
        public tk2dButton CookDishButton;
        public tk2dTextMesh CookTimerText;
        public tk2dTextMesh NotEnoughIngredientsMessage;
    }
    /// <summary>
    /// Widgets for the cooking view: dish, countdown, skip price and the skip and serve buttons.
    /// </summary>
    [Serializable]
    public class UnderCookingPanel
    {
        public tk2dSprite DishImage;
        public tk2dTextMesh DishName;
        public tk2dTextMesh DishTimer;
        public tk2dTextMesh SkipByCoins;
        public tk2dButton FastForwardButton;
        public tk2dButton ServeButton;
    }
    /// <summary>
    /// A list of scene objects that the code addresses by index.
    /// </summary>
    [Serializable]
    public class GamePopups
    {
        public GameObject[] Popups;
    }

    /// <summary>
    /// A list of live characters of one kind. NCChars gives each kind its own index.
    /// </summary>
    [Serializable]
    public class NCCharacters
    {
        public List<GameObject> Characters;
    }

    /// <summary>
    /// Widgets of the customer detail popup that OpenCustDetailPopup fills.
    /// </summary>
    [Serializable]
    public class CustomerPopupDetails
    {
        public GameObject Popup;
        public tk2dSprite CustImage;
        public tk2dTextMesh CustName;
        public tk2dTextMesh Likes;
        public tk2dTextMesh Dislikes;
    }
    #endregion
}
