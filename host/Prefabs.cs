// The prefabs the scripts load by path, made from blank placeholders.
using UnityEngine;
using Pathfinding;
using static Build;

/// <summary>
/// Registers build functions with Engine under the resource paths scripts load, each returning a
/// blank object shaped like the real prefab. Tables, waiters and customers get the colliders,
/// components, children and fields their scripts read. Bartenders, DJs and DJ stages get only a
/// collider, and upgrade icons a shell with two children and PathScript. Scenes.Register calls
/// Register after registering the scenes.
/// </summary>
public static class Prefabs
{
	public static void Register ()
	{
		for (int n = 1; n <= 10; n++) {
			// Two-digit padding: n = 7 gives "07", so the paths run from TB_01 to TB_10 and
			// likewise for staff.
			string nn = n.ToString ("00");
			Engine.RegisterPrefab ("Furniture/Tables/TB_" + nn, () => Table ("TB_" + nn));
			Engine.RegisterPrefab ("Staff/Waiters/Waiter_" + nn, () => Waiter ("Waiter_" + nn));
			Engine.RegisterPrefab ("Staff/Bartenders/Bartender_" + nn, () => Staff ("Bartender_" + nn));
			Engine.RegisterPrefab ("Staff/DJs/DJ_" + nn, () => Staff ("DJ_" + nn));
			Engine.RegisterPrefab ("Furniture/DJStage/DS_" + nn, () => Staff ("DS_" + nn));
		}
		foreach (string name in GameConstants.CustomerNames) {
			// Copied to a local so each factory captures its own customer name.
			string customer = name;
			Engine.RegisterPrefab ("Customers/Normal/" + customer, () => Customer (customer));
		}
		string[] icons = {
			"UpgradeIconPrefabs/Tables/Table_", "UpgradeIconPrefabs/Bar/Bar_Counter_", "UpgradeIconPrefabs/Arcade/Gaming_",
			"UpgradeIconPrefabs/DJTable/DJ_Table_", "UpgradeIconPrefabs/DJTable/DJ_Speakers", "UpgradeIconPrefabs/StreamingRoom/StreamingRoom_Sofa_",
			"UpgradeIconPrefabs/Private_Party/Private_Part_stage_", "UpgradeIconPrefabs/VIP/Vip_Strip_Floor_",
			"UpgradeIconPrefabs/Private_Party/Private_Party_BigTable_", "UpgradeIconPrefabs/VIP/Vip_Room_Sofa_",
			"UpgradeIconPrefabs/Decoratives/Decoratives_", "UpgradeIconPrefabs/Staff/Bouncers/Bouncer_", "Staff/Dancers/Dancer_"
		};
		string[] staffIcons = { "UpgradeIconPrefabs/Staff/Waiters/Waiter_", "UpgradeIconPrefabs/Staff/DJs/DJ_", "UpgradeIconPrefabs/Staff/Bartenders/Bartender_" };
		// Icon numbers run from 1 to 30; general icons use the bare number, such as Table_7, and
		// staff icons the padded form, such as Waiter_07. Each path is a fresh local, so each
		// factory builds its own icon.
		for (int n = 1; n <= 30; n++) {
			foreach (string icon in icons) {
				string path = icon + n;
				Engine.RegisterPrefab (path, () => Icon (path));
			}
			foreach (string icon in staffIcons) {
				string path = icon + n.ToString ("00");
				Engine.RegisterPrefab (path, () => Icon (path));
			}
		}
	}

	/// <summary>A table: trigger box, Placement; child 0 the seat, 2 the hidden money, 3 the coin burst.</summary>
	static GameObject Table (string name)
	{
		GameObject go = Obj (name, null);
		go.tag = "DineTable";
		// A trigger box 1.5 by 1.5 across, centred half a unit up.
		Box (go, new Vector3 (0, 0.5f, 0), new Vector3 (1.5f, 1, 1.5f), true);
		go.AddComponent<Placement> ();
		// Child order is what the scripts index: 0 Seat, 1 Chairs, 2 the hidden sprite named "0",
		// 3 CoinBurst.
		Obj ("Seat", go.transform, new Vector3 (-1, 0, -1));
		Obj ("Chairs", go.transform);
		Add<tk2dSprite> ("0", go.transform, new Vector3 (0, 1.2f, 0), false);
		Particles ("CoinBurst", go.transform);
		return go;
	}

	static GameObject Waiter (string name)
	{
		GameObject go = Obj (name, null);
		Box (go, new Vector3 (0, 0.9f, 0), new Vector3 (0.6f, 1.8f, 0.6f));
		Animation (go, "idle", "walk", "orderwalk");
		AIPath path = go.AddComponent<AIPath> ();
		Waiter waiter = go.AddComponent<Waiter> ();
		// The AIPath is made first so the waiter can be handed it.
		waiter.PathRef = path;
		// The serve plate starts hidden, 1.2 units up.
		waiter.ServePlate = Obj ("ServePlate", go.transform, new Vector3 (0, 1.2f, 0), false);
		return go;
	}

	static GameObject Staff (string name)
	{
		GameObject go = Obj (name, null);
		Box (go, new Vector3 (0, 0.9f, 0), new Vector3 (0.6f, 1.8f, 0.6f));
		return go;
	}

	static GameObject Customer (string name)
	{
		GameObject go = Obj (name, null);
		go.tag = "Customer";
		Box (go, new Vector3 (0, 0.9f, 0), new Vector3 (0.6f, 1.8f, 0.6f));
		Animation (go, "walk_1", "walk_2", "idlestand", "standwave", "sitidle", "sitwave", "sitdrink", "dance_0", "dance_1", "dance_2", "dance_3");
		AIPath path = go.AddComponent<AIPath> ();
		Customer c = go.AddComponent<Customer> ();
		c.PathRef = path;
		GameObject bubble = Obj ("OrderBubble", go.transform, new Vector3 (0, 2.2f, 0), false);
		// MyPopups index 0 is the order bubble and index 1 the order-taken mark; both start
		// hidden, 2.2 units above the customer.
		c.MyPopups = new Transform[] { bubble.transform, Obj ("OrderTaken", go.transform, new Vector3 (0, 2.2f, 0), false).transform };
		// The order image and price sit inside the bubble, so they show and hide with it.
		c.CustPopup = new Customer.CustomerPopupDetails {
			OrderImage = Add<tk2dSprite> ("OrderImage", bubble.transform),
			Price = Text ("Price", bubble.transform)
		};
		return go;
	}

	/// <summary>A level-up icon: two children (the popup moves child 1 to the UI layer), PathScript.</summary>
	static GameObject Icon (string path)
	{
		// The name is the last path segment: "UpgradeIconPrefabs/Staff/Waiters/Waiter_07" gives
		// "Waiter_07".
		GameObject go = Obj (path.Substring (path.LastIndexOf ('/') + 1), null);
		Obj ("Model", go.transform);
		Obj ("Shadow", go.transform);
		go.AddComponent<PathScript> ();
		return go;
	}
}
