/// <summary>The tutorial played as a player would, in stages, through the host's commands.</summary>
public static class Tutorial
{
	/// <summary>Steps 10 to 16: the greeting, the store, the table bought and placed, the first level-up.</summary>
	public const string Table = "wait 1\npress ManagerImage\nwait 1\npress ManagerImage\nwait 2\npress TutorialStoreButton\nwait 2\ntap TB_01\nwait 2\ndrag 2 10\nwait 13\npress CollectBtn\nwait 6";

	/// <summary>Steps 16 to 21: a waiter and a bartender hired, the second level-up.</summary>
	public const string Staff = "press ManagerImage\nwait 1\npress TutorialStoreButton\nwait 2\ntap WT_01\nwait 5\npress TutorialStoreButton\nwait 2\ntap BT_01\nwait 12\npress CollectBtn\nwait 8";

	/// <summary>Steps 21 to 27: the first customer queues, is seated, the waiter takes the order to the bar.</summary>
	public const string Order = "press ManagerImage\nwait 10\ntap Jennifer Cruz\nwait 4\ntap TB_01(Clone)\nwait 8\ntap Jennifer Cruz\nwait 8\ntap Jennifer Cruz\nwait 3";

	/// <summary>Steps 27 to 28: the bar prepares the drink, it is served, drunk and paid for.</summary>
	public const string Serve = "tap BarCounter\nwait 1\npress ManagerImage\nwait 1\npress Prepare\nwait 3\npress FastForward\nwait 1\npress Serve\nwait 15\ntap TB_01(Clone)\nwait 10";

	/// <summary>Steps 28 to 37: the DJ and his stage, a second customer dances.</summary>
	public const string Dance = "press CollectBtn\nwait 8\npress TutorialStoreButton\nwait 2\ntap DJ_01\nwait 3\npress TutorialStoreButton\nwait 2\ntap DS_01\nwait 3\npress ManagerImage\nwait 12\ntap Linda Moore\nwait 4\ntap DanceFloor\nwait 10";

	/// <summary>Steps 37 to 45: the social page and a reply, the charm meter, a level-up, the club's name.</summary>
	public const string End = "press SocialBtn\nwait 4\npress ReplyBtn\nwait 1\npress Reply1\nwait 5\npress ManagerImage\nwait 2\npress ManagerImage\nwait 14\npress CollectBtn\nwait 8\ntype Club Zero\nwait 2\npress ManagerImage\nwait 2";

	/// <summary>A new game with the whole tutorial played, then 25 s for the first customers.</summary>
	public static void PlayThrough ()
	{
		Game.Load ("Gameplay");
		Game.Do (Table + "\n" + Staff + "\n" + Order + "\n" + Serve + "\n" + Dance + "\n" + End + "\nwait 25");
	}
}
