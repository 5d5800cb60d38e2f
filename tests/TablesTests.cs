using UnityEngine;
using Xunit;

/// <summary>The customer loop after the tutorial, with a second TB_01 and a TB_02.</summary>
public class TablesTests
{
	static Gameplay G { get { return Gameplay.Ref; } }

	static Customer Named (string name)
	{
		return Player.Find (name).GetComponent<Customer> ();
	}

	[Fact]
	public void TwoTablesOfOnePrefabEachSeatTakeOrdersServeTheirDrinkAndPayOnce ()
	{
		Tutorial.PlayThrough ();
		Game.Do ("press StoreButton\nwait 1\ntap TB_02\nwait 1\ndrag 6 3\nwait 2\npress StoreButton\nwait 1\ntap TB_01\nwait 1\ndrag 6 -3\nwait 2");
		Game.Do ("tap Mary Lopez\nwait 1\ntap TB_02(Clone)\nwait 1\ntap Nancy Hughes\nwait 1\ntap 6 -3\nwait 10");
		Assert.Equal (GameConstants.CstmrSts.WaitingForWaiter, Named ("Nancy Hughes").CurrentStatus);
		Assert.Equal (-3f, Named ("Nancy Hughes").transform.parent.position.z, 0);
		Assert.Equal ("TableOccupied", Named ("Mary Lopez").transform.parent.tag);

		// A second tap while the only waiter walks to Mary keeps him hers; one taken order is taken once.
		Game.Do ("tap Mary Lopez\nwait 1\ntap Mary Lopez\nwait 7\ntap Mary Lopez\ntap Mary Lopez\nwait 8\ntap Nancy Hughes\nwait 8\ntap Nancy Hughes\nwait 3");
		Assert.Contains ("OrderBadgeText: +2", Game.Do ("show"));
		Assert.Equal ("Nancy Hughes", GameConstants.GetCustomerNameForOrder (2));

		// Mary's drink goes to TB_02 after the waiter last took Nancy's order; Nancy's can't be served raw.
		Game.Do ("tap BarCounter\nwait 1\npress Prepare\nwait 1\npress FastForward\nwait 1\npress Serve\nwait 1\ntap BarCounter\nwait 1\npress Prepare\nwait 1");
		Assert.False (G.UnderCookPanel.ServeButton.gameObject.activeInHierarchy);
		Game.Do ("wait 11\npress Serve\nwait 20");
		Assert.Empty (G.NCChars [0].Characters);

		Transform table = Player.Find ("TB_02(Clone)").transform;
		int cash = GameConstants.TotalCash;
		Game.Do ("tap TB_02(Clone)\nwait 1\ntap TB_02(Clone)\nwait 3");
		Assert.Equal (cash + int.Parse (table.GetChild (2).name), GameConstants.TotalCash);
		Assert.False (G.AllPopups [2].Popups [0].activeSelf);
		Assert.Equal (45, GameConstants.ManagerDialogIndex);
		Game.Do ("tap William Rodriguez\nwait 1\ntap TB_02(Clone)\nwait 10");
		Assert.Same (table, Named ("William Rodriguez").transform.parent);
		Assert.Equal (0, Engine.ErrorCount);
	}
}
