/*
 * Checks the club's rules in the Gameplay scene: how many customers spawn per level, waiter
 * assignment, bar cooking timers, buying stock when ingredients run out, the dance floor's limit
 * and the outside queue. Play loads a fresh scene and save folder, runs three seconds and turns
 * the tutorial off. Each test then drives the scene with text commands through Game.Do and reads
 * GameConstants and the Gameplay instance.
 */
using UnityEngine;
using Xunit;

public class ClubRulesTests
{
	/// <summary>
	/// Read from Gameplay.Ref on each use rather than kept, so a test sees the Gameplay of the
	/// scene it loaded.
	/// </summary>
	static Gameplay G { get { return Gameplay.Ref; } }

	static void Play ()
	{
		Game.Load ("Gameplay");
		Game.Do ("wait 3");
		GameConstants.IsTutorialOn = false;
	}

	[Fact]
	public void SpawnCustomersKeepsToTheLevelsLimit ()
	{
		Play ();
		GameConstants.CurrentXPLevel = 7;
		for (int i = 0; i < 5; i++)
			G.SpawnCustomers ();
		// At XP level 7, five spawn calls leave three customers in NCChars[6].
		Assert.Equal (3, G.NCChars [6].Characters.Count);
		Assert.Equal ("David Williams", G.NCChars [6].Characters [0].name);
		Game.Do ("wait 12");
		Assert.Equal (GameConstants.CstmrSts.WaitingOutsideClub, G.NCChars [6].Characters [2].GetComponent<Customer> ().CurrentStatus);
	}

	[Fact]
	public void NoIdleWaiterMeansNoOneIsSent ()
	{
		Play ();
		Assert.Null (G.AssignWaiterToCustomer (G.ExtraGOs [3]));
	}

	[Fact]
	public void TheBarCooksOnlyFullSlotsAndTimersCountThemDown ()
	{
		Play ();
		Game.Do ("send MainCamera StartCooking 2");
		// StartCooking on slot 2, which holds no order, leaves its timer at -1, the idle value.
		Assert.Equal (-1, GameConstants.GetOrderCookingTimer (2));
		GameConstants.SetOrder (1, "Cuba_Libre");
		GameConstants.SetCustomerNameForOrder (1, "Linda Moore");
		GameConstants.TotalCoins = 50;
		Game.Do ("tap BarCounter\npress Prepare\npress FastForward\nwait 4");
		Assert.Equal (50, GameConstants.TotalCoins);
		int left = GameConstants.GetOrderCookingTimer (1);
		Assert.InRange (left, 5, 7);
		// The display pads the seconds with one zero, so the expected text fits the 5 to 7 seconds
		// left: with 6 left it reads DishTimer: 0:06.
		Assert.Contains ("DishTimer: 0:0" + left, Game.Do ("show"));
		// One second past the count lets the timer settle at 0, play the ready sound and show the
		// Serve button.
		Game.Do ("wait " + (left + 1));
		Assert.Equal (0, GameConstants.GetOrderCookingTimer (1));
		Assert.Contains (G.AudClips [8], G.AudSrc.played);
		Assert.True (G.UnderCookPanel.ServeButton.gameObject.activeInHierarchy);
	}

	[Fact]
	public void MissingIngredientsTurnPrepareIntoTheMarketWhereCoinsBuyStock ()
	{
		Play ();
		GameConstants.SetOrder (1, "Cuba_Libre");
		GameConstants.SetIngredientsQuantity ("Lime", 0);
		Game.Do ("tap BarCounter");
		// With no lime the Cuba_Libre can't be made, so the bar's button reads Store.
		Assert.Equal ("Store", G.LocalizedTexts [7].text);
		Game.Do ("press Prepare");
		Assert.True (G.AllPopups [3].Popups [2].activeSelf);
		Game.Do ("tap Angostura Bitters\ntap Angostura Bitters\ntap Bailey's Irish Cream Liqueur");
		Assert.Equal (3, GameConstants.GetIngredientsQuantity ("Angostura_Bitters"));
		Assert.Equal (1, GameConstants.GetIngredientsQuantity ("Bailey's_Irish_Cream_Liqueur"));
		Assert.Equal (190, GameConstants.TotalCoins);
	}

	static Customer SendTheFirstInTheQueueToDance ()
	{
		Customer first = G.NCChars [6].Characters [0].GetComponent<Customer> ();
		// The customer is picked before the taps, so the caller keeps hold of them after the queue
		// closes up.
		Game.Do ("tap " + first.name + "\ntap DanceFloor\nwait 3");
		return first;
	}

	[Fact]
	public void TheDanceFloorIgnoresTapsPastItsLimitAndFreesASpotWhenADanceIsOver ()
	{
		Play ();
		for (int i = 0; i < 4; i++)
			G.SpawnCustomers ();
		Game.Do ("wait 12");
		Customer one = SendTheFirstInTheQueueToDance ();
		Customer two = SendTheFirstInTheQueueToDance ();
		Game.Do ("wait 3");
		Assert.Equal (GameConstants.CstmrSts.Dancing, one.CurrentStatus);
		Assert.Equal (GameConstants.CstmrSts.Dancing, two.CurrentStatus);
		Customer three = SendTheFirstInTheQueueToDance ();
		// The floor holds two dancers, so the third tap does not send this customer.
		Assert.NotEqual (GameConstants.CstmrSts.GoingForDance, three.CurrentStatus);
		// The queue closes up: the one left outside moves to the first spot.
		Assert.Equal (0, three.OutsideNCPosIndex);
		Assert.Equal (GameConstants.PositionOutsideNC [0].x, three.transform.position.x, 0);
		// Nineteen seconds end both dances; each then waits idle, its path target still on a dance
		// floor spot, compared with y set to 0.
		Game.Do ("wait 19");
		Assert.Equal (GameConstants.CstmrSts.IdleWaiting, one.CurrentStatus);
		Assert.Equal (GameConstants.CstmrSts.IdleWaiting, two.CurrentStatus);
		Assert.Contains (new Vector3 (one.PathRef.target.x, 0, one.PathRef.target.z), GameConstants.DanceFloorPosition);
		Assert.Same (three, SendTheFirstInTheQueueToDance ());
		Customer four = SendTheFirstInTheQueueToDance ();
		Game.Do ("wait 3");
		Assert.Equal (GameConstants.CstmrSts.Dancing, three.CurrentStatus);
		Assert.Equal (GameConstants.CstmrSts.Dancing, four.CurrentStatus);
		Assert.Equal (2, GameConstants.NoOfCustDanceFloor);
	}

	[Fact]
	public void ATappedCustomerStaysPutThroughACameraDrag ()
	{
		Play ();
		G.SpawnCustomers ();
		Game.Do ("wait 12\ntap David Williams");
		Vector3 before = Player.Find ("David Williams").transform.position;
		Game.Do ("drag 0 0");
		Assert.Equal (before, Player.Find ("David Williams").transform.position);
	}

	[Fact]
	public void TheNextInTheQueueSentOffAsTheQueueMovesUpRaisesNoError ()
	{
		Play ();
		// A fixed seed makes the run repeat the same way each time.
		UnityEngine.Random.InitState (4);
		G.SpawnCustomers ();
		Game.Do ("wait 3");
		G.SpawnCustomers ();
		Game.Do ("wait 12\ntap David Williams\ntap DanceFloor\ntap Jennifer Cruz\ntap DanceFloor\nwait 2");
		Assert.Equal (0, Engine.ErrorCount);
	}
}
