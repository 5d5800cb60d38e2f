/*
 * Each test loads the "Gameplay" scene, drives it with Game.Do command scripts (waits, presses,
 * taps, drags, holds, pinches, typing) and then checks the static counters in GameConstants and
 * scene objects reached through Gameplay.Ref. The long tutorial test runs the Tutorial stages in
 * their fixed order and asserts between them, because each stage expects the dialog index and
 * objects the previous stage left. Other tests set IsTutorialOn or TotalCash directly to reach
 * states the tutorial would otherwise block.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Read from Gameplay.Ref on every access rather than cached, so each test sees the instance
	/// present after its own Game.Load.
	/// </summary>
	static Gameplay G { get { return Gameplay.Ref; } }

	[Fact]
	public void ANewGameShowsTheHudAndTheManagersGreeting ()
	{
		Game.Load ("Gameplay");
		// The string Game.Do returns after "show" is what the following asserts search for HUD
		// values and the greeting.
		string screen = Game.Do ("wait 1\nshow");
		Assert.Contains ("CoinsText: 200", screen);
		Assert.Contains ("CashText: 50000", screen);
		Assert.Contains ("CurrentXP: 2/12", screen);
		Assert.Contains ("Greetings my old friend", screen);
		Assert.Equal (10, GameConstants.ManagerDialogIndex);
		Assert.Equal ("IT Technician", GameConstants.GetCustWork (GameConstants.CustomerNames [0]));
	}

	[Fact]
	public void TheWholeTutorialRunsFromStep10To45 ()
	{
		Game.Load ("Gameplay");
		Game.Do (Tutorial.Table);
		// The sum equals 50000, the same cash the first test sees on a fresh game.
		Assert.Equal (49900 + 100, GameConstants.TotalCash);
		Assert.NotNull (G.ExtraGOs [3].transform.Find ("TB_01(Clone)"));
		Assert.Equal (1, GameConstants.CurrentXPLevel);
		Assert.Equal (16, GameConstants.ManagerDialogIndex);
		Assert.Equal (1, GameConstants.WaiterUnlockedIndex);
		Assert.Equal (1, GameConstants.BartenderUnlockedIndex);

		// Staff assumes dialog index 16 from Table; running stages out of order would break these
		// checks.
		Game.Do (Tutorial.Staff);
		Assert.Single (G.NCChars [1].Characters);
		Assert.Single (G.NCChars [5].Characters);
		Assert.Contains ("Ready to ^CFBFF00FFOpen", G.ManagerRef.ManagerDialogs.text);
		Assert.Equal (1, GameConstants.DecorativeUnlockedIndex);

		Game.Do (Tutorial.Order);
		Assert.Equal ("Jennifer Cruz", GameConstants.GetCustomerNameForOrder (1));
		Assert.Equal ("TableOccupied", G.ExtraGOs [3].transform.Find ("TB_01(Clone)").tag);
		Assert.Equal (1, GameConstants.TotalPendingOrder);
		Assert.Equal (27, GameConstants.ManagerDialogIndex);

		// Cash is captured first so the payment can be checked as a rise rather than an exact
		// amount.
		int cash = GameConstants.TotalCash;
		Game.Do (Tutorial.Serve);
		Assert.Equal (string.Empty, GameConstants.GetOrder (1));
		Assert.True (GameConstants.TotalCash > cash);
		Assert.Empty (G.NCChars [0].Characters);
		Assert.Equal (1, GameConstants.CustomerPostIndex);

		Game.Do (Tutorial.Dance);
		Assert.Equal (GameConstants.CstmrSts.Dancing, G.NCChars [0].Characters [0].GetComponent<Customer> ().CurrentStatus);
		Assert.Equal (2, G.NCChars [2].Characters.Count);
		Assert.Equal (37, GameConstants.ManagerDialogIndex);

		Game.Do (Tutorial.End);
		Assert.Equal ("Club Zero", GameConstants.ClubName);
		Assert.Equal (45, GameConstants.ManagerDialogIndex);
		Assert.False (GameConstants.IsTutorialOn);
		// These 25 s are waited only after the tutorial has ended; ErrorCount then covers the
		// whole run.
		Game.Do ("wait 25");
		Assert.NotEmpty (G.NCChars [6].Characters);
		Assert.Equal (0, Engine.ErrorCount);
	}

	[Fact]
	public void TheStoreTabsShowTheirRowsAndLabels ()
	{
		Game.Load ("Gameplay");
		Game.Do ("wait 4\nsend MainCamera ButtonActions OpenStore\nwait 1");
		Assert.True (G.AllPopups [1].Popups [1].activeSelf);
		Assert.Equal ("Furniture", G.LocalizedTexts [2].text);
		Game.Do ("press Tab0\npress Tab3");
		Assert.True (G.AllPopups [1].Popups [7].activeSelf);
		Assert.False (G.AllPopups [1].Popups [6].activeSelf);
		Assert.Equal ("Bartenders", G.LocalizedTexts [3].text);
		Game.Do ("press Tab1\npress Tab6");
		Assert.True (G.AllPopups [1].Popups [5].activeSelf);
		Assert.Equal ("Miscellaneous", G.LocalizedTexts [6].text);
		Game.Do ("press CloseStore\nwait 1");
		Assert.True (G.CanInteractWithNC);
		Assert.False (G.FadeScreen.gameObject.activeSelf);
	}

	[Fact]
	public void StorePricesGiveXpByTierAndTooLittleCashBuysNothing ()
	{
		Game.Load ("Gameplay");
		Game.Do ("wait 1\nsend MainCamera ButtonActions OpenStore\nwait 1\ntap TB_02\nwait 1");
		Assert.Equal (50000, GameConstants.TotalCash);
		// The same tap that bought nothing while the tutorial was on now buys: 50000 falls to
		// 35000, so TB_02 costs 15000.
		GameConstants.IsTutorialOn = false;
		Game.Do ("tap TB_02\nwait 1");
		Assert.Equal (35000, GameConstants.TotalCash);
		// XP is the starting 2, also seen as "2/12" on a fresh game, plus two further amounts.
		Assert.Equal (2 + 5 + 60, GameConstants.CurrentXP);
		// With only 100 cash the TB_03 tap must leave cash unchanged and add no clone.
		GameConstants.TotalCash = 100;
		Game.Do ("send MainCamera ButtonActions OpenStore\nwait 1\ntap TB_03\nwait 1");
		Assert.Equal (100, GameConstants.TotalCash);
		Assert.Null (G.ExtraGOs [3].transform.Find ("TB_03(Clone)"));
	}

	[Fact]
	public void ATableTurnsRedOverAnotherAndIsSentBackThenALongPressMovesIt ()
	{
		Game.Load ("Gameplay");
		Game.Do (Tutorial.Table);
		GameConstants.IsTutorialOn = false;
		Game.Do ("send MainCamera ButtonActions OpenStore\nwait 1\ntap TB_01\nwait 1\ndrag 2 10");
		// The newest child is the second table; dropped at 2,10 over the first, it ends at -2.7,
		// 11.52 instead.
		Transform second = G.ExtraGOs [3].transform.GetChild (G.ExtraGOs [3].transform.childCount - 1);
		Assert.Equal (-2.7f, second.position.x, 2);
		Assert.Equal (11.52f, second.position.z, 2);
		Game.Do ("drag -6 8\nwait 1\nhold " + "TB_01(Clone)" + "\ndrag 6 4\nwait 1");
		// Precision 0 compares the values after rounding to whole units.
		Assert.Equal (6f, G.ExtraGOs [3].transform.Find ("TB_01(Clone)").position.x, 0);
		// A payment waits on the table: a tap while the camera still moves collects nothing.
		Transform money = G.ExtraGOs [3].transform.Find ("TB_01(Clone)").GetChild (2);
		// The child's name carries the amount, which is why the later collection adds exactly 50.
		money.name = "50";
		money.gameObject.SetActive (true);
		int cash = GameConstants.TotalCash;
		G.CanDragCamera = true;
		Game.Do ("drag 100 60 flick\ntap TB_01(Clone)");
		Assert.Equal (cash, GameConstants.TotalCash);
		Game.Do ("wait 1\ntap TB_01(Clone)");
		Assert.Equal (cash + 50, GameConstants.TotalCash);
	}

	[Fact]
	public void TheCameraPansInsideItsBoxFlicksAndZooms ()
	{
		Game.Load ("Gameplay");
		Game.Do ("wait 1");
		Transform rig = G.transform.parent;
		G.CanDragCamera = true;
		Vector3 start = rig.position;
		Game.Do ("tap DanceFloor\ndrag 20 0");
		Assert.NotEqual (start.x, rig.position.x);
		// The rig starts 0.1 inside the x = -60 edge, so the two left drags test the clamp.
		rig.position = new Vector3 (-59.9f, 35, -30);
		Game.Do ("drag -40 0\ndrag -40 0");
		Assert.True (rig.position.x >= -60 && rig.position.z <= -20);
		Vector3 before = rig.position;
		Game.Do ("drag 100 60 flick\nwait 1");
		Assert.NotEqual (before, rig.position);
		// Forty steps each way are enough to reach the field-of-view limits of 20.5 and 9.5.
		for (int i = 0; i < 40; i++)
			Game.Do ("pinch 1");
		Assert.Equal (20.5f, Camera.main.fieldOfView);
		for (int i = 0; i < 40; i++)
			Game.Do ("pinch -1");
		Assert.Equal (9.5f, Camera.main.fieldOfView);
	}
}
