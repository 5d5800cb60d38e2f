/*
 * Exercises the game's components in the Gameplay scene: the social feed's posts, replies, likes
 * and badges, VIP invites, level-up rewards, club naming, notifications, Stock lookups, wall
 * render queues and the TempMain messages. Play loads a fresh scene with its own save folder and
 * runs one second. Each test then sets GameConstants, sends messages or presses buttons through
 * Game.Do and checks the state or the text printed by show.
 */
using UnityEngine;
using Xunit;

public class ComponentsTests
{
	static Gameplay G { get { return Gameplay.Ref; } }

	static void Play ()
	{
		Game.Load ("Gameplay");
		Game.Do ("wait 1");
	}

	[Fact]
	public void AReplyIsParsedIntoRowKeyAndPostAndSetsTheLikes ()
	{
		Play ();
		SocialPosts s = SocialPosts.SocialPostRef;
		// The argument reads as row 2, the key PlayerComment_Sad_VIP_Male and, after the $, post
		// 7, which is why PostCommentIndex becomes 2 and post 7's likes are checked.
		Game.Do ("send SocialPosts SocialBtnActions OpenSocialMedia\nsend SocialPosts PlayerCommentActions 2PlayerComment_Sad_VIP_Male$7");
		Assert.Equal (2, s.PostCommentIndex);
		Assert.True (s.InMediaPopups [0].activeSelf);
		Game.Do ("press Reply2\nwait 3");
		Assert.InRange (GameConstants.GetCustPostLikes (7), 150, 200);
		// Reply2 puts the second reply text, PlayerCommentTexts[1], over row 2's post.
		Assert.Equal (s.PlayerCommentTexts [1].text, s.HomePostContents [2].PlayerCommOverCust.text);
	}

	[Fact]
	public void JamesGetsTheMaleRepliesTheFirstReplyPaysAllItsFollowersAndLikesGrow ()
	{
		Play ();
		SocialPosts s = SocialPosts.SocialPostRef;
		// Six posts before James's, the first shown with a screenshot: the feed shows the last five.
		for (int i = 0; i < 6; i++)
			s.SetHappyCustomerPost ("Linda Moore");
		GameConstants.SetCustPostScreenshot (2, "Customer_Drink_Post");
		int index = GameConstants.CustomerPostIndex;
		Game.Do ("send TempMain JamesPost\nsend SocialPosts SocialBtnActions OpenSocialMedia\nwait 1");
		// With seven posts and only the last five shown, James's post lands in the bottom row, 4.
		Assert.Equal ("James", s.HomePostContents [4].CustName.text);
		Transform first = s.HomePostContents [0].CustPostText.transform.parent.parent;
		// Rows step down by 1.15 units, compared to three decimal places.
		Assert.Equal (first.localPosition.y - 1.15f, s.HomePostContents [1].CustPostText.transform.parent.parent.localPosition.y, 3);
		string reply = s.HomePostContents [4].PlayerCommentBtn.value;
		// The reply button's value carries the key and, after the $, James's post index.
		Assert.Contains ("PlayerComment_Happy_VIP_Male$" + index, reply);
		// The like timer is held off while the reply pays its followers; the feed's next opening restarts it.
		s.CancelInvoke ("IncreaseLikesandComments");
		int followers = GameConstants.SocialFollowers;
		Game.Do ("send SocialPosts PlayerCommentActions " + reply + "\npress Reply1\nwait 3");
		// Followers grow by 150 to 200, the same range the reply in the test above adds as likes.
		Assert.InRange (GameConstants.SocialFollowers - followers, 150, 200);
		// After a reply, a reply button opens the panel again.
		Game.Do ("send SocialPosts PlayerCommentActions " + reply + "\nwait 1");
		Assert.Equal (1f, s.InMediaPopups [5].transform.localScale.y);
		int likes = GameConstants.GetCustPostLikes (index), comments = GameConstants.GetCustPostCommentsNo (index);
		// Reopening the feed restarts the like timer, and a minute of it raises this post's likes.
		Game.Do ("send SocialPosts SocialBtnActions OpenSocialMedia\nwait 60");
		Assert.True (GameConstants.GetCustPostLikes (index) > likes);
		Assert.True (GameConstants.GetCustPostCommentsNo (index) >= comments);
		Assert.Equal (0, Engine.ErrorCount);
	}

	[Fact]
	public void AVipInviteShowsOnlyWhenItsRequirementsAreMet ()
	{
		Play ();
		SocialPosts s = SocialPosts.SocialPostRef;
		GameConstants.BarcounterUnlockedIndex = 4;
		GameConstants.VIPSofaUnlockedIndex = 1;
		Game.Do ("send SocialPosts VipPanalActions 00");
		Assert.False (s.VIPPanalDetails [0].InviteBtn.gameObject.activeSelf);
		// Raising the gaming machine to 3 meets the last requirement, so the invite for 00 shows.
		GameConstants.GamingMachineUnlockedIndex = 3;
		Game.Do ("send SocialPosts VipPanalActions 00");
		Assert.True (s.VIPPanalDetails [0].InviteBtn.gameObject.activeSelf);
		Game.Do ("send SocialPosts VipPanalActions 11");
		// Argument 11 hides the invite again under the same unlocks.
		Assert.False (s.VIPPanalDetails [0].InviteBtn.gameObject.activeSelf);
	}

	[Fact]
	public void TheCustomersAndProfileTabsListTheirEntriesAndTheBadgeCountsUnseenPosts ()
	{
		Play ();
		G.CustomersNames.Add ("Linda Moore");
		SocialPosts.SocialPostRef.SetPlayerPost (string.Empty, "Upgrade");
		// The Upgrade post raises the badge to +1 within a second.
		Assert.Contains ("SocialBadgeText: +1", Game.Do ("wait 1\nshow"));
		GameConstants.VIPUnlockIndex = 1;
		Game.Do ("send SocialPosts SocialBtnActions OpenSocialMedia\npress SocialCustomersBtn");
		string screen = Game.Do ("show");
		Assert.Contains ("CustName: Amanda Murray", screen);
		Assert.Contains ("CustName: Linda Moore", screen);
		Assert.Contains ("CustWork: Nurse", screen);
		// Listing the customers leaves VIPUnlockIndex where it was.
		Assert.Equal (1, GameConstants.VIPUnlockIndex);
		Assert.False (G.ExtraGOs [9].activeSelf);
		SocialPosts.SocialPostRef.SetPlayerPost ("Photo_Gaming", "Screenshot");
		Assert.Contains ("SocialBadgeText: +1", Game.Do ("wait 1\nshow"));
		// The profile shows the last five posts; the row that had no picture shows the next one's.
		for (int i = 0; i < 4; i++)
			SocialPosts.SocialPostRef.SetPlayerPost ("Photo_Gaming", "Screenshot");
		Game.Do ("send SocialPosts SocialBtnActions OpenSocialMedia");
		Assert.True (SocialPosts.SocialPostRef.ProfilePostContent [0].PlayerPostPic.gameObject.activeSelf);
		// Six player posts exist now, one Upgrade and five screenshots; with indices from 0 and
		// the last five shown, the bottom row holds post 5.
		Assert.Equal (GameConstants.GetPlayerPost (5), SocialPosts.SocialPostRef.ProfilePostContent [4].PlayerPostText.text);
	}

	[Fact]
	public void CollectingPaysTheTiersRewardsAndAdvancesItsUnlockCounters ()
	{
		Play ();
		GameConstants.CurrentXPLevel = 6;
		GameConstants.WaiterUnlockedIndex = 1;
		G.AllPopups [2].Popups [0].SetActive (true);
		Assert.Equal ("Dancer_1(Clone)", G.AllPopups [7].Popups [1].transform.GetChild (2).name);
		Assert.Equal ("Dancer", G.AllPopups [7].Popups [1].transform.Find ("UnlockedItemName").GetComponent<tk2dTextMesh> ().text);
		Game.Do ("wait 8\npress CollectBtn");
		Assert.Equal (202, GameConstants.TotalCoins);
		Assert.Equal (50120, GameConstants.TotalCash);
		// Collect raises the table-chair and dancer unlock counters to 1.
		Assert.Equal (1, GameConstants.TB_ChairUnlockedIndex);
		Assert.Equal (1, GameConstants.DancerUnlockedIndex);
		Game.Do ("wait 5");
		Assert.False (G.AllPopups [2].Popups [0].activeSelf);
		// Five seconds later the popup has closed and the panel at UnlockedItemPanal[5] reads +0.
		Assert.Equal ("+0", LevelUpHandler.LevelUpRef.UnlockedItemPanal [5].GetComponent<tk2dTextMesh> ().text);
		// A tier XP of 10 counts all the way up.
		GameConstants.CurrentXPLevel = 15;
		G.AllPopups [2].Popups [0].SetActive (true);
		Game.Do ("wait 8");
		Assert.Equal ("+10", LevelUpHandler.LevelUpRef.UnlockedItemPanal [4].GetComponent<tk2dTextMesh> ().text);
	}

	[Fact]
	public void AFullXpBarAfterTheTutorialOpensTheLevelUpWhichPaysWhatItCountsAndRaisesTheLevelOnce ()
	{
		Tutorial.PlayThrough ();
		int level = GameConstants.CurrentXPLevel, coins = GameConstants.TotalCoins, cash = GameConstants.TotalCash;
		int decoratives = GameConstants.DecorativeUnlockedIndex;
		G.hudItems.XPBar.dimensions = new Vector2 (248, 50);
		// With the bar's width set to 248, 60 XP fills it and opens the level-up popup.
		G.UpdateXPMeter (60);
		// Level 4 ends a tier: the popup counts that tier's rewards and Collect pays the same.
		string screen = Game.Do ("wait 8\nshow");
		Assert.Contains ("UnlockedItemName: Decorative", screen);
		Assert.Contains ("CoinsReward: +1", screen);
		Assert.Contains ("CashReward: +100", screen);
		// The camera can't be dragged while the popup is up.
		Assert.False (G.CanDragCamera);
		Game.Do ("press CollectBtn\nwait 6");
		Assert.Equal (coins + 1, GameConstants.TotalCoins);
		Assert.Equal (cash + 100, GameConstants.TotalCash);
		Assert.Equal (decoratives + 1, GameConstants.DecorativeUnlockedIndex);
		Assert.Equal (level + 1, GameConstants.CurrentXPLevel);
		Assert.False (G.AllPopups [2].Popups [0].activeSelf);
		Assert.False (G.FadeScreen.gameObject.activeSelf);
		Vector3 rig = G.transform.parent.position;
		Game.Do ("drag 10 10");
		// Once the popup and fade screen are gone, a drag moves the camera rig, the parent of the
		// Gameplay's transform.
		Assert.NotEqual (rig, G.transform.parent.position);
	}

	[Fact]
	public void NamingTheClubShowsAndSavesTheName ()
	{
		Play ();
		Player.Find ("NamingPanel").SetActive (true);
		Game.Do ("type Velvet");
		Assert.Equal ("Velvet", G.NamingOutput.text);
		Assert.Equal ("Velvet", GameConstants.ClubName);
		Assert.False (Player.Find ("NamingPanel").activeSelf);
		Player.Find ("NCNamingField").SetActive (true);
		Game.Do ("type Lounge");
		// The NC naming field writes to a TextMeshPro named NCNamingOutput instead.
		Assert.Equal ("Lounge", Game.Find<TMPro.TextMeshPro> ("NCNamingOutput").text);
	}

	[Fact]
	public void NotificationsShowTheirCountsAndTexts ()
	{
		Play ();
		GameConstants.TotalPendingOrder = 2;
		G.NotifyOrder ();
		Assert.Contains ("OrderBadgeText: +2", Game.Do ("show"));
		GameConstants.TotalPendingOrder = 0;
		G.NotifyOrder ();
		// With no pending orders, ExtraGOs[5] is hidden.
		Assert.False (G.ExtraGOs [5].activeSelf);
		Assert.Contains ("CommonText: Ingredients", Game.Do ("send MainCamera CallCommonPopup Ingredients\nshow"));
	}

	[Fact]
	public void StockRenderQueueAndTempMainDoTheirParts ()
	{
		Play ();
		Stock stock = Game.Find<Stock> ("Stock");
		Assert.Equal ("TB_02", stock.GetThisEquipment ("Tables", 1).name);
		Assert.Null (stock.GetThisEquipment ("Chairs", 1));
		Assert.Equal (3000, Game.Find<MeshRenderer> ("ClubWalls").materials [0].renderQueue);
		// The wall's first material draws in queue 3000, Unity's transparent queue, after its
		// second in 2000, the geometry queue.
		Assert.Equal (2000, Game.Find<MeshRenderer> ("ClubWalls").materials [1].renderQueue);
		int index = GameConstants.CustomerPostIndex;
		Game.Do ("send TempMain JamesPost\nsend TempMain MaryPost\nsend TempMain PlayerPost");
		Assert.Equal ("Mary", GameConstants.GetPostingCustName (index + 1));
		// JamesPost and MaryPost each add a customer post, so the index rises by 2 with Mary at
		// index + 1; PlayerPost leaves the player index at 1.
		Assert.Equal (index + 2, GameConstants.CustomerPostIndex);
		Assert.Equal (1, GameConstants.PlayerPostIndex);
		Game.Do ("send TempMain ButtonActions OpenSocialMedia\nsend TempMain SocialMediaButtonActions SocialProfile");
		Assert.True (SocialPosts.SocialPostRef.InMediaPopups [3].activeSelf);
		Assert.False (SocialPosts.SocialPostRef.InMediaPopups [2].activeSelf);
	}
}
