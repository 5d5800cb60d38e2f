// The four scenes and the prefabs the scripts load, built in code from blank placeholders and
// wired as the scripts read them.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using TMPro;
using static Build;

/// <summary>
/// Builds the scenes in code from blank objects and wires them into the fields the scripts read.
/// Register maps four scene names to builder methods and also registers the prefabs. Gameplay is
/// the largest and runs its steps in order because later steps read what earlier ones made: Store
/// fills the store panel before StoreTabs parents tabs to it, LevelUp makes the unlock panels
/// before the unlock slots use them, Bar makes the cooking panel before PreparingText and label 7
/// use it, and Social fills InMediaPopups before TempMain reads it. Arrays are filled by position,
/// and the index of each entry is what the scripts rely on.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// These names are the ones Engine.LoadScene takes and the program's scene argument passes.
		Engine.RegisterScene ("Splash", Splash);
		Engine.RegisterScene ("Intro", Intro);
		Engine.RegisterScene ("Anim", Anim);
		Engine.RegisterScene ("Gameplay", Gameplay);
		Prefabs.Register ();
	}

	static void Splash ()
	{
		Splash s = Add<Splash> ("Splash", null);
		// The fade screen starts inactive at the root.
		s.FadeScreen = Add<tk2dSlicedSprite> ("FadeScreen", null, Vector3.zero, false);
	}

	static void Intro ()
	{
		GameObject go = Obj ("Intro", null);
		go.AddComponent<AudioSource> ();
		Intro intro = go.AddComponent<Intro> ();
		intro.Mask = Obj ("Mask", null).transform;
		intro.Mask1 = Obj ("Mask1", null).transform;
		intro.LoadingGlassIcon = Add<tk2dSprite> ("LoadingGlassIcon", null);
		intro.FadeScreen = Add<tk2dSlicedSprite> ("FadeScreen", null, Vector3.zero, false);
		// Four spotlight transforms at the root, named SpotLights0 to SpotLights3.
		intro.SpotLights = new Transform[4];
		for (int i = 0; i < 4; i++)
			intro.SpotLights [i] = Obj ("SpotLights" + i, null).transform;
		// Starts with "Loading...", so Show has text to report from the first frame.
		intro.LoadingText = Text ("LoadingText", null, "Loading...");
	}

	static void Anim ()
	{
		// The rig starts at (-40, 30, -40) and AnimCamPath heads for (-20, 30, -20) at speed 6,
		// stopping within 0.5 units; the CharacterController shares the rig with the path.
		GameObject rig = Obj ("CameraRig", null, new Vector3 (-40, 30, -40));
		rig.AddComponent<CharacterController> ();
		AnimCamPath path = rig.AddComponent<AnimCamPath> ();
		path.target = new Vector3 (-20, 30, -20);
		path.speed = 6;
		path.endReachedDistance = 0.5f;
		GameObject cam = Obj ("Camera", rig.transform);
		cam.AddComponent<AudioSource> ();
		// The Camera and AudioSource sit on the child, which is what path.Camera points to.
		cam.AddComponent<Camera> ();
		path.Camera = cam.transform;
		path.DanceFloorMat = new Material { name = "DanceFloorMat" };
		path.FadeScreen = Add<tk2dSlicedSprite> ("FadeScreen", null, Vector3.zero, false);
		path.LogoParts = new tk2dSprite[6];
		// Six logo sprites at the root, all starting hidden.
		for (int i = 0; i < 6; i++)
			path.LogoParts [i] = Add<tk2dSprite> ("LogoParts" + i, null, Vector3.zero, false);
		path.SparkAnim = Obj ("SparkAnim", null, Vector3.zero, false);
		path.Spark = new AudioClip { name = "Spark" };
	}

	/// <summary>The gameplay scene: the club, its camera rig, the HUD and every popup.</summary>
	static void Gameplay ()
	{
		// The UI camera comes first: every HUD and popup object below hangs from its transform and
		// inherits layer 5 through Obj, so ScreenPoint uses the UI camera for them.
		Transform ui = UICamera ().transform;

		// Social media first: Gameplay.Start calls SocialPostRef.SetCustomerPersonalities.
		GameObject socialGO = Obj ("SocialPosts", null);
		SocialPosts social = socialGO.AddComponent<SocialPosts> ();

		// The rig sits at (-45, 40, -45) turned 45 degrees about y, and the camera under it is
		// pitched 35 degrees down with a 15 degree field of view.
		GameObject rig = Obj ("CameraRig", null, new Vector3 (-45, 40, -45));
		rig.transform.rotation = Quaternion.Euler (0, 45, 0);
		GameObject cam = Obj ("MainCamera", rig.transform);
		// The MainCamera tag is what Camera.main finds, so coordinate taps and drags project
		// through this camera.
		cam.tag = "MainCamera";
		cam.transform.localRotation = Quaternion.Euler (35, 0, 0);
		cam.AddComponent<Camera> ().fieldOfView = 15;
		// Gameplay, Timers and the audio source share the camera object, which is also the target
		// of every ButtonActions button.
		Gameplay g = cam.AddComponent<Gameplay> ();
		cam.AddComponent<Timers> ();
		g.AudSrc = cam.AddComponent<AudioSource> ();

		// The manager and his dialog box.
		GameObject managerGO = Obj ("Manager", ui, new Vector3 (0, 0, 5));
		Manager manager = managerGO.AddComponent<Manager> ();
		g.ManagerRef = manager;
		manager.ManagerImage = Add<tk2dSprite> ("ManagerImage", managerGO.transform, new Vector3 (3, 0.34f, -0.22f));
		// Pressing the portrait sends NextDialog to the manager object; the box gives the portrait
		// a collider.
		Button (manager.ManagerImage.gameObject, managerGO, "NextDialog");
		Box (manager.ManagerImage.gameObject, Vector3.zero, new Vector3 (1, 1, 0.1f));
		GameObject dialogBox = Obj ("DialogBox", managerGO.transform, new Vector3 (0, -1.2f, -0.2f));
		manager.ManagerDialogs = Text ("ManagerDialogs", dialogBox.transform);
		manager.TapToContinueText = Text ("TapToContinueText", dialogBox.transform);
		// The pointer starts hidden on the UI, with its sprite at unit scale.
		manager.PointerIcon = Add<tk2dSprite> ("PointerIcon", ui, new Vector3 (0, 0, 8), false).transform;
		manager.PointerIcon.GetComponent<tk2dSprite> ().scale = Vector3.one;

		g.FadeScreen = Add<tk2dSlicedSprite> ("FadeScreen", ui, new Vector3 (0, 0, 9));
		// Opaque black, and the same sprite is handed to the manager, so both fade one screen.
		g.FadeScreen.color = new Color (0, 0, 0, 1);
		manager.FadeScreen = g.FadeScreen;

		// The HUD.
		Transform hud = Obj ("HUD", ui, new Vector3 (0, 1.5f, 8)).transform;
		g.hudItems = new HUD ();
		// Each text mesh is assigned to both the HUD and Gameplay fields, so either reference
		// changes the same object.
		g.hudItems.CoinsText = g.CoinsText = Text ("CoinsText", Obj ("Coins", hud).transform);
		g.hudItems.CashText = g.CashText = Text ("CashText", Obj ("Cash", hud, new Vector3 (1, 0, 0)).transform);
		g.hudItems.XPBar = Add<tk2dSlicedSprite> ("XPBar", Obj ("XPMeter", hud, new Vector3 (-1, 0, 0)).transform);
		g.hudItems.XPBar.dimensions = new Vector2 (20, 50);
		g.hudItems.CurrentXPLevel = Text ("CurrentXPLevel", hud);
		g.hudItems.CurrentXP = Text ("CurrentXP", hud);
		// CurrentXP also carries a MeshRenderer next to its text mesh.
		g.hudItems.CurrentXP.gameObject.AddComponent<MeshRenderer> ();
		g.hudItems.XpAnim = Particles ("XpAnim", hud);

		// Sixteen blank clips named AudClips0 to AudClips15.
		g.AudClips = new AudioClip[16];
		for (int i = 0; i < 16; i++)
			g.AudClips [i] = new AudioClip { name = "AudClips" + i };
		g.DanceFloorMat = new Material { name = "DanceFloorMat" };
		g.LevelUpAnim = Particles ("LevelUpAnim", ui);
		g.SpawningStaffAnim = Particles ("SpawningStaffAnim", null);
		g.ObjectPlaceParticles = new ParticleSystem[] { Particles ("ObjectPlaceParticles0", null), Particles ("ObjectPlaceParticles1", null) };
		g.DanceFloorLights = Adds<tk2dSprite> ("DanceFloorLights", null, 3);
		g.NCLights = Adds<Light> ("NCLights", null, 2);
		g.Limelights = Objs ("Limelights", null, 2);
		g.TempJugadPointer = Obj ("TempJugadPointer", null);
		g.NCChars = new List<Gameplay.NCCharacters> ();
		// Seven character groups, each with an empty list.
		for (int i = 0; i < 7; i++)
			g.NCChars.Add (new Gameplay.NCCharacters { Characters = new List<GameObject> () });
		g.CustomersNames = new List<string> ();

		// The world.
		GameObject floor = Obj ("Floor", null, new Vector3 (0, -0.05f, 0));
		Box (floor, Vector3.zero, new Vector3 (200, 0.1f, 200));
		GameObject danceFloor = Obj ("DanceFloor", null, new Vector3 (-2.3f, 0.01f, 4.7f));
		// The dance floor is tagged and boxed 5.5 by 7.5 around (-2.3, 4.7) on x and z.
		danceFloor.tag = "DanceFloor";
		Box (danceFloor, Vector3.zero, new Vector3 (5.5f, 0.02f, 7.5f));
		GameObject bar = Obj ("BarCounter", null, new Vector3 (-5.66f, 0.6f, 13.5f));
		bar.tag = "BarCounter";
		Box (bar, Vector3.zero, new Vector3 (3, 1.2f, 1));
		GameObject waiterStop = Obj ("WaiterStop", null, new Vector3 (5, 0.4f, 15));
		waiterStop.tag = "WaiterStop";
		// WaiterStop is the one trigger among these world boxes.
		Box (waiterStop, Vector3.zero, new Vector3 (1, 1, 1), true);

		// Thirteen slots; slot 8 stays null until Bar has built the cooking panel further down.
		g.ExtraGOs = new GameObject[13];
		g.ExtraGOs [0] = Obj ("PlacementHelp", null, Vector3.zero, false);
		// A hidden store button that sends ButtonActions with "OpenStore" to the camera, where
		// Gameplay lives.
		g.ExtraGOs [1] = Button ("TutorialStoreButton", ui, new Vector3 (-1.6f, -1, 8), cam, "ButtonActions", "OpenStore", false);
		g.ExtraGOs [2] = Obj ("OrdersIcon", hud, new Vector3 (-2, 0, 0));
		g.ExtraGOs [3] = Obj ("Club", null);
		g.ExtraGOs [4] = Obj ("Spotlight", null, new Vector3 (0, 8, 0), false);
		// The order badge hangs under OrdersIcon and starts hidden; its text goes in slot 6.
		g.ExtraGOs [5] = Obj ("OrderBadge", g.ExtraGOs [2].transform, new Vector3 (-5.6f, -0.7f, -0.61f), false);
		g.ExtraGOs [6] = Text ("OrderBadgeText", g.ExtraGOs [5].transform).gameObject;
		g.ExtraGOs [7] = Obj ("Unused7", null);
		g.ExtraGOs [9] = Obj ("SocialBadge", hud, Vector3.zero, false);
		g.ExtraGOs [10] = Text ("SocialBadgeText", g.ExtraGOs [9].transform).gameObject;
		// The banner is a child of Club, and NamingOutput is placed on it further down.
		g.ExtraGOs [11] = Obj ("banner", g.ExtraGOs [3].transform, new Vector3 (-15.06f, 5.5f, 23.19f));
		g.ExtraGOs [12] = Particles ("NameEffect", null).gameObject;

		g.PlacementIndicator = Add<tk2dSprite> ("PlacementIndicator", null, Vector3.zero, false);
		// The arrows start hidden under the placement indicator.
		Obj ("Arrows", g.PlacementIndicator.transform, Vector3.zero, false);


		// The naming field on the name plate, and InputFieldHandler's own field and label.
		GameObject namingPanel = Obj ("NamingPanel", ui, new Vector3 (0, 0, 6), false);
		g.NamingInput = Add<TMP_InputField> ("NamingInput", namingPanel.transform);
		g.NamingOutput = Add<TextMeshPro> ("NamingOutput", g.ExtraGOs [11].transform);
		InputFieldHandler handler = Add<InputFieldHandler> ("InputFieldHandler", null);
		// InputFieldHandler's field starts inactive, while its output label starts active.
		handler.NCNamingField = Add<TMP_InputField> ("NCNamingField", ui, new Vector3 (0, -2, 6), false);
		handler.NCNamingOutput = Add<TextMeshPro> ("NCNamingOutput", ui, new Vector3 (0, -2.5f, 6));

		// Twelve popup groups, each empty until filled: 0 store tabs, 1 store panel and rows, 2
		// level-up, 3 bar, 5 HUD buttons, 6 to 9 unlock slots, 11 notifications; 4 and 10 keep
		// their empty arrays.
		g.AllPopups = new Gameplay.GamePopups[12];
		for (int i = 0; i < 12; i++)
			g.AllPopups [i] = new Gameplay.GamePopups { Popups = new GameObject[0] };
		// Store has to run before StoreTabs, which parents the tabs to AllPopups[1].Popups[0], and
		// Bar before the next line, which reads UnderCookPanel.
		Store (g, ui);
		StoreTabs (g, ui, cam);
		LevelUp (g, ui, cam);
		Bar (g, ui, cam);
		// PreparingText sits next to DishImage under the Dish object.
		g.ExtraGOs [8] = Text ("PreparingText", g.UnderCookPanel.DishImage.transform.parent).gameObject;
		// The labels: 0 to 6 on the store's tabs, 7 on Prepare, 8 and 9 in the order popup.
		g.LocalizedTexts = new tk2dTextMesh[10];
		for (int i = 0; i < 10; i++)
			g.LocalizedTexts [i] = Text ("LocalizedTexts" + i, i < 7 ? g.AllPopups [0].Popups [i].transform : i == 7 ? g.IngredientInfo [0].CookDishButton.transform : g.AllPopups [3].Popups [0].transform);
		// The store button sends OpenStore to the camera; the social button sends OpenSocialMedia
		// to the SocialPosts object.
		GameObject storeBtn = Button ("StoreButton", hud, new Vector3 (-1.6f, -2.5f, 0), cam, "ButtonActions", "OpenStore");
		g.SocialBtn = Button ("SocialBtn", hud, new Vector3 (1.6f, -2.5f, 0), socialGO, "SocialBtnActions", "OpenSocialMedia");
		g.AllPopups [5].Popups = new GameObject[] { storeBtn, g.SocialBtn };
		// For n from 1 to 4, unlock panel n-1 gets a row of n slots one unit apart, stored in
		// AllPopups[5+n]: n = 3 fills AllPopups[8] with Slot0 to Slot2 under UnlockedPanel2. Each
		// slot holds a RewardIcon sprite and an UnlockedItemName text.
		for (int n = 1; n <= 4; n++) {
			GameObject set = Obj ("UnlockSlots" + n, g.AllPopups [2].Popups [0].GetComponent<LevelUpHandler> ().UnlockedItemPanal [n - 1].transform);
			g.AllPopups [5 + n].Popups = new GameObject[n];
			for (int i = 0; i < n; i++) {
				GameObject slot = Obj ("Slot" + i, set.transform, new Vector3 (i, 0, 0));
				Add<tk2dSprite> ("RewardIcon", slot.transform);
				Text ("UnlockedItemName", slot.transform);
				g.AllPopups [5 + n].Popups [i] = slot;
			}
		}
		GameObject notes = Obj ("Notifications", ui, new Vector3 (0, 2, 4));
		GameObject common = Obj ("CommonPopup", notes.transform, Vector3.zero, false);
		// Order within the group: panel, panel text, common popup, common text; the two nulls are
		// filled on the next two lines.
		g.AllPopups [11].Popups = new GameObject[] { Obj ("NotificationPanel", notes.transform, new Vector3 (0, -0.3f, 0)), null, common, null };
		g.AllPopups [11].Popups [1] = Text ("NotificationText", g.AllPopups [11].Popups [0].transform).gameObject;
		g.AllPopups [11].Popups [3] = Text ("CommonText", common.transform).gameObject;

		// The customer card.
		g.CustDetails = new Gameplay.CustomerPopupDetails ();
		// The customer card starts hidden, with its image and three texts as children.
		g.CustDetails.Popup = Obj ("CustomerCard", ui, new Vector3 (1.5f, 0.21f, -5.21f), false);
		g.CustDetails.CustImage = Add<tk2dSprite> ("CustImage", g.CustDetails.Popup.transform);
		g.CustDetails.CustName = Text ("CustName", g.CustDetails.Popup.transform);
		g.CustDetails.Likes = Text ("Likes", g.CustDetails.Popup.transform);
		g.CustDetails.Dislikes = Text ("Dislikes", g.CustDetails.Popup.transform);

		// Social runs before TempMain, which reads InMediaPopups.
		Social (social, g, ui, cam);

		// Stock, SetRenderQueue and TempMain.
		Stock stock = Add<Stock> ("Stock", null);
		stock.Tables = new GameObject[3];
		// "TB_0" plus 1 to 3 gives TB_01, TB_02 and TB_03, paths that Prefabs registered.
		for (int i = 0; i < 3; i++)
			stock.Tables [i] = (GameObject)Resources.Load ("Furniture/Tables/TB_0" + (i + 1));
		GameObject club = Obj ("ClubWalls", null, new Vector3 (0, 0, 30));
		// Two shared materials, named Walls and Glass, on the object that also gets
		// SetRenderQueue.
		club.AddComponent<MeshRenderer> ().sharedMaterials = new Material[] { new Material { name = "Walls" }, new Material { name = "Glass" } };
		club.AddComponent<SetRenderQueue> ();
		TempMain temp = Add<TempMain> ("TempMain", null);
		// InMediaPopups 1 to 4: the social window and its home, profile and customers tabs.
		temp.SocialPopups = new GameObject[] { social.InMediaPopups [1], social.InMediaPopups [2], social.InMediaPopups [3], social.InMediaPopups [4] };
	}

	static void StoreTabs (Gameplay g, Transform ui, GameObject cam)
	{
		// The tab row sits one unit up on the store panel, so Store must have filled AllPopups[1]
		// already.
		Transform tabs = Obj ("StoreTabs", g.AllPopups [1].Popups [0].transform, new Vector3 (0, 1, 0)).transform;
		string[] values = { "Staff", "Interior", "Furniture", "Decorative", "Machine", "Flooring", "Misc" };
		g.AllPopups [0].Popups = new GameObject[7];
		// Tab i sits at x = i * 0.5 - 1.5, so tab 0 is at -1.5 and tab 6 at 1.5; each sends
		// StoreButtonActions with its category to the camera.
		for (int i = 0; i < 7; i++)
			g.AllPopups [0].Popups [i] = Button ("Tab" + i, tabs, new Vector3 (i * 0.5f - 1.5f, 0, 0), cam, "StoreButtonActions", values [i]);
		Button ("CloseStore", g.AllPopups [1].Popups [0].transform, new Vector3 (2, 2, 0), cam, "ButtonActions", "CloseStorePopup");
	}

	/// <summary>The store: its panel, then rows 1 to 10 of items named as BuyStoreItems parses them.</summary>
	static void Store (Gameplay g, Transform ui)
	{
		// Rows and prices are parallel jagged arrays: rows[r][i] costs prices[r][i], so TB_02 is
		// priced 15000 and WT_01 500.
		string[][] rows = {
			new [] { "TB_01", "TB_02", "TB_03" }, new [] { "DC_01" }, new [] { "GM_01" }, new [] { "FL_01" }, new [] { "DS_01" },
			new [] { "WT_01", "WT_02" }, new [] { "BT_01" }, new [] { "DJ_01" }, new [] { "BC_01" }, new [] { "DN_01" }
		};
		int[][] prices = {
			new [] { 100, 15000, 250000 }, new [] { 500 }, new [] { 5000 }, new [] { 1000 }, new [] { 1000 },
			new [] { 500, 1000 }, new [] { 500 }, new [] { 1000 }, new [] { 1000 }, new [] { 1000 }
		};
		GameObject panel = Obj ("StorePanel", ui, new Vector3 (7.22f, -0.08f, -0.72f), false);
		// Slot 0 holds the panel and slots 1 to 10 the rows.
		g.AllPopups [1].Popups = new GameObject[11];
		g.AllPopups [1].Popups [0] = panel;
		for (int r = 0; r < 10; r++) {
			// Each row starts hidden, one unit forward in z.
			GameObject row = Obj ("Row" + (r + 1), panel.transform, new Vector3 (0, 0, 1), false);
			Transform list = row.transform;
			// Only the first row wraps its items in a List object with a scrollable area.
			if (r == 0) {
				list = Obj ("List", row.transform).transform;
				list.gameObject.AddComponent<tk2dUIScrollableArea> ();
			}
			for (int i = 0; i < rows [r].Length; i++) {
				// Items sit at x = -1 + 0.8 * i, so three tables land at -1, -0.2 and 0.6; each is
				// tagged Store and gets a box and a Price text.
				GameObject item = Obj (rows [r] [i], list, new Vector3 (-1 + i * 0.8f, 0, 0));
				item.tag = "Store";
				Box (item, Vector3.zero, new Vector3 (0.6f, 0.6f, 0.1f));
				Text ("Price", item.transform, prices [r] [i].ToString ());
			}
			g.AllPopups [1].Popups [r + 1] = row;
		}
	}

	static void LevelUp (Gameplay g, Transform ui, GameObject cam)
	{
		// The popup starts hidden, while its LevelUpBox is a separate, active object directly
		// under the UI camera.
		GameObject popup = Obj ("LevelUpPopup", ui, new Vector3 (0, 0, 3), false);
		GameObject box = Obj ("LevelUpBox", ui, new Vector3 (0, 2.5f, -0.3f));
		g.AllPopups [2].Popups = new GameObject[] { popup, box };
		LevelUpHandler l = popup.AddComponent<LevelUpHandler> ();
		// Slots 0 to 3 are hidden unlock panels, 4 to 6 the XP, coins and cash texts reading "+0",
		// and 7 to 9 their icons in the same order.
		l.UnlockedItemPanal = new GameObject[10];
		for (int i = 0; i < 4; i++)
			l.UnlockedItemPanal [i] = Obj ("UnlockedPanel" + i, popup.transform, Vector3.zero, false);
		string[] rewards = { "XPReward", "CoinsReward", "CashReward" };
		for (int i = 0; i < 3; i++) {
			l.UnlockedItemPanal [4 + i] = Text (rewards [i], popup.transform, "+0").gameObject;
			l.UnlockedItemPanal [7 + i] = Add<tk2dSprite> (rewards [i] + "Icon", popup.transform).gameObject;
		}
		l.UnlockedItemNames = new tk2dTextMesh[0];
		l.RewardEffect = Particles ("RewardEffect", popup.transform);
		l.TrailAnims = new ParticleSystem[] { Particles ("Trail0", popup.transform), Particles ("Trail1", popup.transform), Particles ("Trail2", popup.transform) };
		// The collect button starts hidden and sends ClaimLevelUpRewards to the popup, where
		// LevelUpHandler sits; its tk2dButton is kept.
		GameObject collect = Button ("CollectBtn", popup.transform, new Vector3 (0, -1, 0), popup, "ClaimLevelUpRewards", null, false);
		l.CollectBtn = collect.GetComponent<tk2dButton> ();
	}

	/// <summary>The bar's order popup, its cooking panel and the ingredient market.</summary>
	static void Bar (Gameplay g, Transform ui, GameObject cam)
	{
		GameObject popup = Obj ("OrdersPopup", ui, new Vector3 (0, 0, 3), false);
		GameObject market = Obj ("Market", ui, new Vector3 (0, 0, 3), false);
		// Index 0 is the orders popup, 1 an active BarSpare placeholder and 2 the market.
		g.AllPopups [3].Popups = new GameObject[] { popup, Obj ("BarSpare", ui), market };
		// Both close buttons send ClosePopups to the camera.
		Button ("CloseOrders", popup.transform, new Vector3 (2, 2, 0), cam, "ButtonActions", "ClosePopups");
		Button ("CloseMarket", market.transform, new Vector3 (2, 2, 0), cam, "ButtonActions", "ClosePopups");
		g.OrdersList = new Gameplay.OrderIconDetails[3];
		for (int i = 0; i < 3; i++) {
			// Order icons stack 0.6 apart downward from y 1 and send ShowOrderItemDetails with
			// "1", "2" or "3"; OrderIcon is the sprite Button added.
			GameObject icon = Button ("Order" + (i + 1), popup.transform, new Vector3 (-2, 1 - i * 0.6f, 0), cam, "ShowOrderItemDetails", (i + 1).ToString ());
			g.OrdersList [i] = new Gameplay.OrderIconDetails {
				OrderIcon = icon.GetComponent<tk2dSprite> (),
				CustomerImage = Add<tk2dSprite> ("CustomerImage", icon.transform),
				CustomerName = Text ("CustomerName", icon.transform),
				CurrentDishImage = Add<tk2dSprite> ("DishImage", icon.transform),
				CurrentDishName = Text ("DishName", icon.transform)
			};
		}
		GameObject cooking = Obj ("Cooking", popup.transform, new Vector3 (1, 0, 0));
		// The cooking panel holds the dish and its buttons; the order view hides it for ingredients.
		GameObject dish = Obj ("Dish", cooking.transform, Vector3.zero, false);
		// The buttons share the Dish object, so FastForward and Serve hide and show with the dish.
		GameObject buttons = dish;
		g.UnderCookPanel = new Gameplay.UnderCookingPanel {
			DishImage = Add<tk2dSprite> ("DishImage", dish.transform),
			DishName = Text ("DishName", dish.transform),
			DishTimer = Text ("DishTimer", dish.transform),
			SkipByCoins = Text ("SkipByCoins", dish.transform),
			FastForwardButton = Button ("FastForward", buttons.transform, new Vector3 (0, -1, 0), cam, "ButtonActions", "FastForwardCooking", false).GetComponent<tk2dButton> (),
			ServeButton = Button ("Serve", buttons.transform, new Vector3 (0.6f, -1, 0), cam, "ButtonActions", "ServeOrder", false).GetComponent<tk2dButton> ()
		};
		g.IngredientInfo = new Gameplay.IngredientsDetails[4];
		// The Prepare button starts hidden and sends StartCooking with no value; all four
		// ingredient slots share it, its timer text and the not-enough message.
		GameObject prepare = Button ("Prepare", popup.transform, new Vector3 (1, -1.5f, 0), cam, "StartCooking", null, false);
		tk2dTextMesh timerText = Text ("CookTimer", prepare.transform);
		tk2dTextMesh notEnough = Text ("NotEnoughIngredients", popup.transform);
		for (int i = 0; i < 4; i++) {
			// Ingredient slots sit half a unit apart along x.
			GameObject slot = Obj ("Ingredient" + i, popup.transform, new Vector3 (0.5f * i, 0.5f, 0));
			g.IngredientInfo [i] = new Gameplay.IngredientsDetails {
				IngredientImage = Add<tk2dSprite> ("Image", slot.transform),
				IngredientQuantity = Text ("Quantity", slot.transform),
				IngredientName = Text ("Name", slot.transform),
				IngredientAvailableIcon = Add<tk2dSprite> ("Available", slot.transform),
				CookDishButton = prepare.GetComponent<tk2dButton> (),
				CookTimerText = timerText,
				NotEnoughIngredientsMessage = notEnough
			};
		}
		// The market: one item for each ingredient, named with spaces as the market shows it.
		ServeItems items = new ServeItems ();
		// The ingredient list is read only after Init has run.
		items.Init ();
		for (int i = 0; i < ServeItems.Ingredients.Length; i++) {
			// Items fill rows of eight, 0.8 apart: i = 9 lands in column 1 of row 1, at x = -2.2
			// and y = 0.7.
			GameObject item = Obj (ServeItems.Ingredients [i].Replace ("_", " "), market.transform, new Vector3 (-3 + (i % 8) * 0.8f, 1.5f - (i / 8) * 0.8f, 0));
			item.tag = "Ingredients";
			Box (item, Vector3.zero, new Vector3 (0.6f, 0.6f, 0.1f));
		}
	}

	/// <summary>The social page: feed, profile and customers tabs, reply and VIP popups.</summary>
	static void Social (SocialPosts s, Gameplay g, Transform ui, GameObject cam)
	{
		// Every social button sends its message to the SocialPosts object.
		GameObject target = s.gameObject;
		GameObject window = Obj ("SocialWindow", ui, new Vector3 (0, 0, 2), false);
		Transform w = window.transform;
		// Index 0 reply popup (hidden), 1 the window, 2 home tab (active), 3 profile and 4
		// customers (hidden), 5 comment panel, 6 VIP popup.
		s.InMediaPopups = new GameObject[] {
			Obj ("ReplyPopup", w, Vector3.zero, false), window, Obj ("HomeTab", w), Obj ("ProfileTab", w, Vector3.zero, false),
			Obj ("CustomersTab", w, Vector3.zero, false), Obj ("CommentPanel", w, new Vector3 (0, 0, 0)), Obj ("VIPPopup", w, Vector3.zero)
		};
		// The comment panel and VIP popup are active but scaled to zero height.
		s.InMediaPopups [5].transform.localScale = new Vector3 (1, 0, 1);
		s.InMediaPopups [6].transform.localScale = new Vector3 (1, 0, 1);
		// Slots 0 to 2 hold the tab buttons, 3 the close button, and 4 to 9 the tab marks.
		s.TabsAndBtns = new GameObject[10];
		string[] tabValues = { "SocialHome", "SocialProfile", "SocialCustomers" };
		for (int i = 0; i < 3; i++)
			s.TabsAndBtns [i] = Button (tabValues [i] + "Btn", w, new Vector3 (-1 + i, 2, 0), target, "SocialBtnActions", tabValues [i]);
		s.TabsAndBtns [3] = Button ("CloseSocialBtn", w, new Vector3 (2, 2, 0), target, "SocialBtnActions", "CloseSocialMedia");
		for (int i = 4; i < 10; i++) {
			// Marks cycle over three columns: i = 4 sits at x 0, 5 at 1 and 6 at -1, then the
			// pattern repeats.
			s.TabsAndBtns [i] = Obj ("TabMark" + i, w, new Vector3 (-1 + i % 3, 2.2f, 0));
			s.TabsAndBtns [i].AddComponent<MeshRenderer> ();
		}
		s.PlayerCommentTexts = new tk2dTextMesh[3];
		for (int i = 0; i < 3; i++) {
			// Reply buttons send RegisterComment1 to RegisterComment3, one under another 0.4
			// apart.
			GameObject reply = Button ("Reply" + (i + 1), s.InMediaPopups [0].transform, new Vector3 (0, -i * 0.4f, 0), target, "SocialBtnActions", "RegisterComment" + (i + 1));
			s.PlayerCommentTexts [i] = Text ("ReplyText", reply.transform);
		}
		s.HomeScrollableContent = Add<tk2dUIScrollableArea> ("HomeScroll", s.InMediaPopups [2].transform);
		s.ProfileScrollableContent = Add<tk2dUIScrollableArea> ("ProfileScroll", s.InMediaPopups [3].transform);
		s.CustomerScrollableContent = Add<tk2dUIScrollableArea> ("CustomerScroll", s.InMediaPopups [4].transform);
		s.HomePostContents = new SocialPosts.SocialHomeContent[6];
		for (int i = 0; i < 6; i++) {
			// Six home posts start hidden, one unit apart; each post's text sits in a Body child,
			// and its reply button starts hidden and sends PlayerCommentActions.
			Transform post = Obj ("Post" + i, s.HomeScrollableContent.transform, new Vector3 (0, -i, 0), false).transform;
			Transform body = Obj ("Body", post).transform;
			GameObject reply = Button ("ReplyBtn", post, new Vector3 (1, 0, 0), target, "PlayerCommentActions", null, false);
			s.HomePostContents [i] = new SocialPosts.SocialHomeContent {
				StaticBottom = Obj ("StaticBottom", post),
				CustProfilePic = Add<tk2dSprite> ("CustProfilePic", post),
				CustGameScreenshot = Add<tk2dSprite> ("Screenshot", post),
				PostBGPanal = Add<tk2dSlicedSprite> ("PostBG", post),
				CustName = Text ("CustName", post),
				CustPostText = Text ("CustPostText", body),
				CustPostLikes = Text ("Likes", post),
				CustPostComments = Text ("Comments", post),
				CustPostTime = Text ("Time", post),
				PlayerCommentBtn = reply.GetComponent<tk2dButton> (),
				PlayerCommOverCust = Text ("PlayerReply", post)
			};
		}
		s.ProfilePostContent = new SocialPosts.SocialProfileContent[6];
		for (int i = 0; i < 6; i++) {
			Transform post = Obj ("PlayerPost" + i, s.ProfileScrollableContent.transform, new Vector3 (0, -i, 0), false).transform;
			// Profile post text sits two levels down, under Frame and then Body.
			Transform inner = Obj ("Body", Obj ("Frame", post).transform).transform;
			s.ProfilePostContent [i] = new SocialPosts.SocialProfileContent {
				PlayerPostPic = Add<tk2dSprite> ("PlayerPostPic", post),
				PlayerPostText = Text ("PlayerPostText", inner),
				PlayerPostTime = Text ("PlayerPostTime", post),
				ProfileStaticBottom = Obj ("ProfileStaticBottom", post)
			};
		}
		s.CustomerDetailPanals = new Transform[24];
		for (int i = 0; i < 24; i++) {
			// Twenty-four customer cards start hidden and send VipPanalActions; only each card's
			// Details panel is stored, with its texts as unnamed children.
			GameObject card = Button ("CustomerCard" + i, s.CustomerScrollableContent.transform, new Vector3 (0, -i * 0.5f, 0), target, "VipPanalActions", null, false);
			Transform panel = Obj ("Details", card.transform).transform;
			Transform pic = Add<tk2dSprite> ("CustPic", panel).transform;
			Text ("CustName", pic);
			Text ("CustWork", pic);
			Text ("Likes", Obj ("LikesTitle", panel).transform);
			Text ("Dislikes", Obj ("DislikesTitle", panel).transform);
			s.CustomerDetailPanals [i] = panel;
		}
		s.CustomerDetails = new SocialPosts.SocialCustomerContent[0];
		// A single VIP entry: four requirement sprites and four names half a unit apart, and an
		// invite sprite that starts hidden.
		s.VIPPanalDetails = new SocialPosts.VIPPanalContent[] { new SocialPosts.VIPPanalContent {
			RequirementImages = Adds<tk2dSprite> ("Requirement", s.InMediaPopups [6].transform, 4),
			RequirementName = Adds<tk2dTextMesh> ("RequirementName", s.InMediaPopups [6].transform, 4),
			InviteBtn = Add<tk2dSprite> ("InviteBtn", s.InMediaPopups [6].transform, Vector3.zero, false)
		} };
		s.TempCommentingEffect = Particles ("CommentingEffect", w);
		s.SocialFollowers = Text ("SocialFollowers", w);
		// The charm meter starts hidden, with its bar as a child.
		GameObject charm = Obj ("CharmMeter", w, Vector3.zero, false);
		s.CharmMeterBar = Add<tk2dSprite> ("CharmMeterBar", charm.transform);
		s.CharmEffect = Particles ("CharmEffect", w);
		s.FollowersEffect = Particles ("FollowersEffect", w);
	}
}
