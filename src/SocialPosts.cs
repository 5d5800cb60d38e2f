/*
 * Runs an in-game social feed for the club: customer and player posts are written through
 * GameConstants setters into slots numbered by CustomerPostIndex and PlayerPostIndex, and later
 * read back to fill a fixed set of rows in three scrollable tabs (home feed, player profile,
 * customer list). SetCustomerPost and SetPlayerPost each write one slot, advance the index, bump
 * the pending count and notify Gameplay, and the "OpenSocialMedia" button rebuilds all three tabs
 * from the stored slots. Each reply button carries an encoded string that PlayerCommentActions
 * parses to offer three reply lines and to park a pending reward in TempLike, TempFollowers and
 * TempPostIndex, which a later RegisterComment button pays out. The text getters share the
 * PostIndex field, and each resets it to -1. A repeating invoke started by ShowCustomerPosts keeps
 * growing likes, comments and followers while the component runs.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;

public class SocialPosts : MonoBehaviour
{

	/// <summary>
	/// Inspector references for one row of the home feed. The row's root object is reached as
	/// CustPostText.transform.parent.parent, and ShowCustomerPosts moves that root to stack rows
	/// under one another.
	/// </summary>
	[System.Serializable]
	public class SocialHomeContent
	{
		/// <summary>
		/// Block that ShowCustomerPosts raises or lowers depending on whether the row shows a
		/// screenshot.
		/// </summary>
		public GameObject StaticBottom;
		public tk2dSprite CustProfilePic, CustGameScreenshot;
		public tk2dSlicedSprite PostBGPanal;
		public tk2dTextMesh CustName, CustPostText, CustPostLikes, CustPostComments, CustPostTime;
		/// <summary>
		/// Its value is set to an encoded string of the form "row digit + tag + $ + post slot",
		/// which PlayerCommentActions parses when the button is pressed.
		/// </summary>
		public tk2dButton PlayerCommentBtn;
		/// <summary>
		/// Receives the text of the reply the player picks in SocialBtnActions.
		/// </summary>
		public tk2dTextMesh PlayerCommOverCust;
	}

	/// <summary>
	/// Inspector references for one profile row, whose root object is
	/// PlayerPostText.transform.parent.parent.parent.
	/// </summary>
	[System.Serializable]
	public class SocialProfileContent
	{
		public tk2dSprite PlayerPostPic;
		public tk2dTextMesh PlayerPostText, PlayerPostTime;
		public GameObject ProfileStaticBottom;
	}

	[System.Serializable]
	public class SocialCustomerContent
	{
		public tk2dSprite CustProfilePic, CustMoodPic;
		public tk2dTextMesh CustName, CustWork, CustLikes, CustDislikes, CustMoodText;
	}

	/// <summary>
	/// VipPanalActions reads only element 0 of the array built from this type, toggling its
	/// InviteBtn.
	/// </summary>
	[System.Serializable]
	public class VIPPanalContent
	{
		public tk2dSprite[] RequirementImages;
		public tk2dSprite InviteBtn;
		public tk2dTextMesh[] RequirementName;
	}

	/// <summary>
	/// Up to five rows are filled, and ShowCustomerPosts also positions the row after each filled
	/// one (index i + 1), so the array needs one element past the last row it fills.
	/// </summary>
	public SocialHomeContent[] HomePostContents;
	/// <summary>
	/// Same rule as the home rows: ShowPlayerPosts positions element i + 1 from element i, so one
	/// extra element is needed past the last filled row.
	/// </summary>
	public SocialProfileContent[] ProfilePostContent;
	public SocialCustomerContent[] CustomerDetails;
	public VIPPanalContent[] VIPPanalDetails;
	/// <summary>
	/// Played when a reply is registered.
	/// </summary>
	public ParticleSystem TempCommentingEffect;
	/// <summary>
	/// ShowCustomerPosts and ShowPlayerPosts grow ContentLength as rows are added so the scroll
	/// range covers them.
	/// </summary>
	public tk2dUIScrollableArea HomeScrollableContent, ProfileScrollableContent, CustomerScrollableContent;
	/// <summary>
	/// Shared selector for the text getters; -1 means no preset line. Every getter resets it to -1
	/// after choosing, so any other value lasts for one call only.
	/// </summary>
	public int PostIndex = -1;
	public tk2dTextMesh SocialFollowers;
	public tk2dSprite CharmMeterBar;
	public ParticleSystem CharmEffect;
	public ParticleSystem FollowersEffect;
	/// <summary>
	/// The three reply options shown in popup 0; RegisterComment1, 2 and 3 copy element 0, 1 and 2
	/// respectively onto the commented row.
	/// </summary>
	public tk2dTextMesh[] PlayerCommentTexts;
	/// <summary>
	/// Home-feed row (not post slot) that receives the chosen reply text; parsed from a single
	/// digit, so it covers rows 0 to 9.
	/// </summary>
	public int PostCommentIndex = 0;
	/// <summary>
	/// Pending reward set by PlayerCommentActions and consumed by the RegisterComment buttons:
	/// TempLike is added to the likes of slot TempPostIndex, and TempFollowers is drained into
	/// SocialFollowers by ShowIncreasingFollowers.
	/// </summary>
	int TempLike = 0, TempFollowers = 0, TempPostIndex = 0;
	/// <summary>
	/// CommentPanalCalled records whether reply panel 5 is scaled open; PlayerCommentActions flips
	/// it and the RegisterComment buttons clear it.
	/// </summary>
	bool CommentPanalCalled = false, VIPPanalCalled = false;

	/// <summary>
	/// Static handle through which the post writers call the text getters; it stays null until
	/// Start runs, so SetCustomerPost, SetPlayerPost and the Set*CustomerPost methods rely on Start
	/// having run first.
	/// </summary>
	public static SocialPosts SocialPostRef;

	/// <summary>
	/// GetComponent returns the first SocialPosts on this GameObject, which is this instance when
	/// only one is attached.
	/// </summary>
	void Start()
	{
		SocialPostRef = this.gameObject.GetComponent<SocialPosts>();
	}

	/// <summary>
	/// By use in this class: element 3 is where the tutorial pointer moves on opening, and elements
	/// 7, 8 and 9 hold the highlight renderers for the Home, Profile and Customers tabs.
	/// </summary>
	public GameObject[] TabsAndBtns;
	/// <summary>
	/// By use in this class: 0 is the reply choices, 1 the whole social screen, 2 to 4 the three
	/// tab pages, 5 the reply panel scaled open and shut, and 6 the VIP panel.
	/// </summary>
	public GameObject[] InMediaPopups;
	/// <summary>
	/// One entry per customer card; each entry's parent carries the card's tk2dSprite and
	/// tk2dButton, and its children are found by name. VIP cards come first, then regular
	/// customers.
	/// </summary>
	public Transform[] CustomerDetailPanals;

	/// <summary>
	/// Fills every field of slot CustomerPostIndex, then advances the index. The text depends on
	/// the customer's status and mood: for example a Dancing customer with mood "Sad" gets
	/// GetCustPost_Sad(n) with n from 1 to 4. If the status is neither DrinkingDone nor Dancing, or
	/// the mood is none of the three strings, no post text is written for the slot.
	/// </summary>
	public void SetCustomerPost(GameObject Cust, string Gender, string CustMood, string CustImp, string CustPostPic)
	{
		string name = Cust.name;
		GameConstants.SetPostingCustName(GameConstants.CustomerPostIndex, name);
		// Reads Customer.CurrentStatus, so Cust must carry a Customer component.
		if (Cust.GetComponent<Customer>().CurrentStatus == GameConstants.CstmrSts.DrinkingDone)
		{
			if (CustMood == "Happy")
			{
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, "This is the best Drink i’ve had");
			}
			else if (CustMood == "Sad")
			{
				// Random.Range with ints excludes the upper bound, giving 1 to 4; GetCustPost_Sad
				// uses that number directly while PostIndex is -1.
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Sad(Random.Range(1, 5)));
			}
			else if (CustMood == "Normal")
			{
				// Passing 0 makes GetCustPost_Happy pick a line at random from 2 to 4.
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy(0));
			}
		}

		if (Cust.GetComponent<Customer>().CurrentStatus == GameConstants.CstmrSts.Dancing)
		{
			if (CustMood == "Happy")
			{
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy(0));
			}
			else if (CustMood == "Sad")
			{
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Sad(Random.Range(1, 5)));
			}
			else if (CustMood == "Normal")
			{
				GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy(0));
			}
		}

		// Starting counts are 23 likes, 12 comments and 0 minutes; IncreaseLikesandComments and
		// ShowCustomerPosts grow them later.
		GameConstants.SetCustPostScreenshot(GameConstants.CustomerPostIndex, CustPostPic);
		GameConstants.SetCustProPic(GameConstants.CustomerPostIndex, name);
		GameConstants.SetCustPostLikes(GameConstants.CustomerPostIndex, 23);
		GameConstants.SetCustPostCommentsNo(GameConstants.CustomerPostIndex, 12);
		// Adds between 10 and 20 followers.
		GameConstants.SocialFollowers += (Random.Range(10, 21));
		GameConstants.SetCustPostGender(GameConstants.CustomerPostIndex, Gender);
		GameConstants.SetCustPostMood(GameConstants.CustomerPostIndex, CustMood);
		GameConstants.SetCustPostImportance(GameConstants.CustomerPostIndex, CustImp);
		GameConstants.SetCustPostTime(GameConstants.CustomerPostIndex, 0);
		// Advanced only after all writes, so every setter above targets the same slot.
		GameConstants.CustomerPostIndex++;

		// The pending count feeds the notification; "OpenSocialMedia" resets it to 0.
		GameConstants.TotalPendingPosts++;
		Gameplay.Ref.NotifySocialMedia();
	}

	/// <summary>
	/// Writes slot PlayerPostIndex and advances it. PostType "Upgrade" picks an upgrade line and
	/// adds 50 to 350 followers; any other PostType picks a screenshot line and adds 150 to 199.
	/// </summary>
	public void SetPlayerPost(string PicName, string PostType)
	{
		if (PostType == "Upgrade")
		{
			// Passing 0 always makes GetPlayerPost_Upgrade pick 1 to 4 at random.
			GameConstants.SetPlayerPost(GameConstants.PlayerPostIndex, SocialPostRef.GetPlayerPost_Upgrade(0));
			GameConstants.SocialFollowers += (Random.Range(50, 351));
		}
		else
		{
			GameConstants.SetPlayerPost(GameConstants.PlayerPostIndex, SocialPostRef.GetPlayerPost_Screenshots(0));
			GameConstants.SocialFollowers += (Random.Range(150, 200));
		}
		// An empty PicName writes no picture; ShowPlayerPosts lays out a row without a picture
		// whenever the slot reads back empty.
		if (PicName != string.Empty)
		{
			GameConstants.SetPlayerPostPic(GameConstants.PlayerPostIndex, PicName);
		}
		// Stored as 5 and shown as "5 Minutes"; nothing here advances it.
		GameConstants.SetPlayerPostTime(GameConstants.PlayerPostIndex, 5);
		GameConstants.PlayerPostIndex++;

		GameConstants.TotalPendingPosts++;
		Gameplay.Ref.NotifySocialMedia();
	}

	/// <summary>
	/// Rebuilds the home rows from the newest posts: sets text, name, picture, counts and age for
	/// each row, sizes the row for a screenshot or not, and encodes the reply button. It ends by
	/// making sure the repeating IncreaseLikesandComments schedule is running.
	/// </summary>
	public void ShowCustomerPosts()
	{
		SocialFollowers.text = GameConstants.SocialFollowers.ToString();
		int PostsBack = 5;
		// At most five rows are filled. With up to four posts, row i shows post i. Once more than
		// four exist, Index is taken relative to CustomerPostIndex, with PostsBack counting down by
		// one per row, so the rows show the last five posts.
		for (int i = 0; i < (GameConstants.CustomerPostIndex > 5 ? 5 : GameConstants.CustomerPostIndex); i++)
		{
			// With CustomerPostIndex 7, rows 0 to 4 show slots 2 to 6. With exactly 5, Index runs
			// 0 to 4, the same as i.
			int Index;
			if (GameConstants.CustomerPostIndex > 4)
			{
				Index = (GameConstants.CustomerPostIndex - PostsBack);
			}
			else
			{
				Index = i;
			}

			string CustName = GameConstants.GetPostingCustName(Index);
			// Sprite names use underscores where the display name has spaces; the unmodified name
			// is used for the name label.
			CustName = CustName.Replace(" ", "_");
			print(GameConstants.GetCustPost(Index));
			HomePostContents[i].CustPostText.text = "@" + GameConstants.ClubName + " " + GameConstants.GetCustPost(Index);
			HomePostContents[i].CustName.text = GameConstants.GetPostingCustName(Index);
			HomePostContents[i].CustProfilePic.SetSprite(CustName);
			// Each row's y position comes from the row before it, so rows must be laid out from i
			// = 0 upward. Without a screenshot, the background is 377 high, the bottom block sits
			// at y 0.15 and the next row starts 0.75 lower. With a screenshot, those values are
			// 595, -0.249 and 1.15.
			if (GameConstants.GetCustPostScreenshot(Index) == string.Empty)
			{
				HomePostContents[i].CustGameScreenshot.gameObject.SetActive(false);
				HomePostContents[i].StaticBottom.transform.localPosition = new Vector3(0f, 0.15f, 0f);
				HomePostContents[i].PostBGPanal.dimensions = new Vector2(1121.1f, 377f);
				HomePostContents[i + 1].CustPostText.transform.parent.parent.localPosition = new Vector3(0f, HomePostContents[i].CustPostText.transform.parent.parent.localPosition.y - 0.75f, 0f);
			}
			else
			{
				HomePostContents[i].CustGameScreenshot.gameObject.SetActive(true);
				HomePostContents[i].CustGameScreenshot.SetSprite(GameConstants.GetCustPostScreenshot(Index));
				HomePostContents[i].StaticBottom.transform.localPosition = new Vector3(0f, -0.249f, 0f);
				HomePostContents[i].PostBGPanal.dimensions = new Vector2(1121.1f, 595f);
				HomePostContents[i + 1].CustPostText.transform.parent.parent.localPosition = new Vector3(0f, HomePostContents[i].CustPostText.transform.parent.parent.localPosition.y - 1.15f, 0f);
			}
			HomePostContents[i].CustPostComments.text = GameConstants.GetCustPostCommentsNo(Index).ToString();
			HomePostContents[i].CustPostLikes.text = GameConstants.GetCustPostLikes(Index).ToString();
			HomePostContents[i].CustPostText.transform.parent.parent.gameObject.SetActive(true);
			// Random.Range(t, t + 2) returns t or t + 1, and the result is written back, so each
			// rebuild ages the post by 0 or 1 minute: 3 becomes 3 or 4.
			int TimeMinute = Random.Range(GameConstants.GetCustPostTime(Index), (GameConstants.GetCustPostTime(Index) + 2));
			HomePostContents[i].CustPostTime.text = TimeMinute + " min. ago";
			GameConstants.SetCustPostTime(Index, TimeMinute);
			// Encodes row, tag and slot. For example, row 2 showing slot 6 with mood Happy,
			// importance VIP and gender Male gives "2PlayerComment_Happy_VIP_Male$6". Importance
			// other than VIP or Normal takes the Important tags, and gender other than "Male"
			// takes the Female ones. A mood matching no case leaves the button as it was.
			switch (GameConstants.GetCustPostMood(Index))
			{
				case "Happy":
					HomePostContents[i].PlayerCommentBtn.gameObject.SetActive(true);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_VIP_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_VIP_Female$" + Index);
						}
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_Norm_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_Norm_Female$" + Index);
						}
					}
					else
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_Important_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Happy_Important_Female$" + Index);
						}
					}
					break;
				case "Sad":
					HomePostContents[i].PlayerCommentBtn.gameObject.SetActive(true);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_VIP_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_VIP_Female$" + Index);
						}
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_Norm_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_Norm_Female$" + Index);
						}
					}
					else
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_Important_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Sad_Important_Female$" + Index);
						}
					}
					break;
				case "Normal":
					// The button is hidden for Normal mood, but its value is still encoded.
					HomePostContents[i].PlayerCommentBtn.gameObject.SetActive(false);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_VIP_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_VIP_Female$" + Index);
						}
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_Norm_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_Norm_Female$" + Index);
						}
					}
					else
					{
						if (GameConstants.GetCustPostGender(Index) == "Male")
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_Important_Male$" + Index);
						}
						else
						{
							HomePostContents[i].PlayerCommentBtn.value = (i + "PlayerComment_Normal_Important_Female$" + Index);
						}
					}
					break;
			}
			// PostsBack counts 5, 4, 3, 2, 1, so Index walks upward through the last five slots.
			PostsBack -= 1;
			if (i > 0)
			{
				// ContentLength is not reset here and grows by 0.75 for each row after the first
				// while it is at most 3.0, so repeated rebuilds keep adding until it passes 3.0,
				// ending at most at 3.75.
				if (HomeScrollableContent.ContentLength <= 3.0f)
				{
					HomeScrollableContent.ContentLength += 0.75f;
				}
			}
		}
		// The IsInvoking check keeps a single schedule: the first run comes 3 to 29 seconds later,
		// then repeats every 10 to 29 seconds, both drawn once from int ranges.
		if (!IsInvoking("IncreaseLikesandComments"))
		{
			InvokeRepeating("IncreaseLikesandComments", Random.Range(3, 30), Random.Range(10, 30));
		}
	}

	/// <summary>
	/// Shows the last up to five player posts with the same slot mapping as the home feed.
	/// ContentLength is reset to 0.6 on each call and grows by 0.6 from the third row on while it
	/// is at most 2.4; with five rows it goes 0.6, 1.2, 1.8, 2.4.
	/// </summary>
	public void ShowPlayerPosts()
	{
		ProfileScrollableContent.ContentLength = 0.6f;
		int PostsBack = 5;
		for (int i = 0; i < (GameConstants.PlayerPostIndex > 5 ? 5 : GameConstants.PlayerPostIndex); i++)
		{
			int Index;
			if (GameConstants.PlayerPostIndex > 4)
			{
				Index = (GameConstants.PlayerPostIndex - PostsBack);
			}
			else
			{
				Index = i;
			}
			// Without a picture, the bottom block sits at y 0.4 and the next row starts 0.4 lower.
			// With one, it sits at -0.2, the next row starts 0.8 lower, and the picture sprite is
			// set.
			if (GameConstants.GetPlayerPostPic(Index) == string.Empty)
			{
				ProfilePostContent[i].PlayerPostPic.gameObject.SetActive(false);
				ProfilePostContent[i].ProfileStaticBottom.transform.localPosition = new Vector3(0f, 0.4f, 0f);
				ProfilePostContent[i + 1].PlayerPostText.transform.parent.parent.parent.localPosition = new Vector3(0f, ProfilePostContent[i].PlayerPostText.transform.parent.parent.parent.localPosition.y - 0.4f, 0f);
			}
			else
			{
				ProfilePostContent[i].PlayerPostPic.gameObject.SetActive(true);
				ProfilePostContent[i].ProfileStaticBottom.transform.localPosition = new Vector3(0f, -0.2f, 0f);
				ProfilePostContent[i + 1].PlayerPostText.transform.parent.parent.parent.localPosition = new Vector3(0f, ProfilePostContent[i].PlayerPostText.transform.parent.parent.parent.localPosition.y - 0.8f, 0f);
				ProfilePostContent[i].PlayerPostPic.SetSprite(GameConstants.GetPlayerPostPic(Index));
			}
			ProfilePostContent[i].PlayerPostText.text = GameConstants.GetPlayerPost(Index);
			ProfilePostContent[i].PlayerPostTime.text = GameConstants.GetPlayerPostTime(Index) + " Minutes";
			ProfilePostContent[i].PlayerPostText.transform.parent.parent.parent.gameObject.SetActive(true);
			if (i > 1)
			{
				if (ProfileScrollableContent.ContentLength <= 2.4f)
				{
					ProfileScrollableContent.ContentLength += 0.6f;
				}
			}
			PostsBack -= 1;
		}
	}

	/// <summary>
	/// Fills the customer cards. The first VIPUnlockIndex cards show unlocked VIPs with a yellow
	/// tint and an enabled button; the regular customers from Gameplay follow with a white tint, a
	/// disabled button and an empty value. For example, with VIPUnlockIndex 2, cards 0 and 1 are
	/// VIPs with values "00" and "11", and regular name 0 lands on card 2. CustomerDetailPanals
	/// needs VIPUnlockIndex plus CustomersNames.Count entries.
	/// </summary>
	public void ShowCustomerDetails()
	{
		int TempVIPCounter = 0;
		for (int i = 0; i < GameConstants.VIPUnlockIndex; i++)
		{
			CustomerDetailPanals[i].transform.parent.GetComponent<tk2dSprite>().color = new Color32(255, 255, 0, 255);
			CustomerDetailPanals[i].transform.parent.GetComponent<tk2dButton>().enabled = true;
			// The index is written twice, so for i = 3 the value is "33": VipPanalActions reads
			// the first character as the requirement set and the rest as the card index.
			CustomerDetailPanals[i].transform.parent.GetComponent<tk2dButton>().value = i.ToString() + i.ToString();
			string name = GameConstants.VIPCustomerNames[i];
			name = name.Replace(" ", "_");
			// Relies on child objects named CustPic, CustName, CustWork, LikesTitle/Likes and
			// DislikesTitle/Dislikes; the texts come from what SetCustomerPersonalities stored
			// under the customer's name.
			CustomerDetailPanals[i].Find("CustPic").GetComponent<tk2dSprite>().SetSprite(name);
			CustomerDetailPanals[i].Find("CustPic").Find("CustName").GetComponent<tk2dTextMesh>().text = GameConstants.VIPCustomerNames[i];
			CustomerDetailPanals[i].Find("CustPic").Find("CustWork").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustWork(GameConstants.VIPCustomerNames[i]);
			CustomerDetailPanals[i].Find("LikesTitle").Find("Likes").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustLikes(GameConstants.VIPCustomerNames[i]);
			CustomerDetailPanals[i].Find("DislikesTitle").Find("Dislikes").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustDislikes(GameConstants.VIPCustomerNames[i]);
			CustomerDetailPanals[i].parent.gameObject.SetActive(true);
			// Counts the VIP cards so the regular customers start right after them.
			TempVIPCounter += 1;
		}
		for (int i = 0; i < Gameplay.Ref.CustomersNames.Count; i++)
		{
			print(GameConstants.VIPUnlockIndex);
			CustomerDetailPanals[i + TempVIPCounter].transform.parent.GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
			CustomerDetailPanals[i + TempVIPCounter].transform.parent.GetComponent<tk2dButton>().enabled = false;
			CustomerDetailPanals[i + TempVIPCounter].transform.parent.GetComponent<tk2dButton>().value = string.Empty;

			string name = Gameplay.Ref.CustomersNames[i];
			name = name.Replace(" ", "_");
			CustomerDetailPanals[i + TempVIPCounter].Find("CustPic").GetComponent<tk2dSprite>().SetSprite(name);
			CustomerDetailPanals[i + TempVIPCounter].Find("CustPic").Find("CustName").GetComponent<tk2dTextMesh>().text = Gameplay.Ref.CustomersNames[i];
			CustomerDetailPanals[i + TempVIPCounter].Find("CustPic").Find("CustWork").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustWork(Gameplay.Ref.CustomersNames[i]);
			CustomerDetailPanals[i + TempVIPCounter].Find("LikesTitle").Find("Likes").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustLikes(Gameplay.Ref.CustomersNames[i]);
			CustomerDetailPanals[i + TempVIPCounter].Find("DislikesTitle").Find("Dislikes").GetComponent<tk2dTextMesh>().text = GameConstants.GetCustDislikes(Gameplay.Ref.CustomersNames[i]);
			CustomerDetailPanals[i + TempVIPCounter].parent.gameObject.SetActive(true);
		}
	}

	public void SetHappyCustomerPost(string Cust_Name)
	{
		GameConstants.SetPostingCustName(GameConstants.CustomerPostIndex, Cust_Name);
		GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy(0));
		GameConstants.SetCustProPic(GameConstants.CustomerPostIndex, Cust_Name);
		GameConstants.SetCustPostLikes(GameConstants.CustomerPostIndex, 23);
		GameConstants.SetCustPostCommentsNo(GameConstants.CustomerPostIndex, 12);
		GameConstants.SocialFollowers += (Random.Range(10, 21));
		GameConstants.CustomerPostIndex++;
	}

	public void SetSadCustomerPost(string Cust_Name)
	{
		GameConstants.SetPostingCustName(GameConstants.CustomerPostIndex, Cust_Name);
		GameConstants.SetCustPost(GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Sad(0));
		GameConstants.SetCustProPic(GameConstants.CustomerPostIndex, Cust_Name);
		GameConstants.SetCustPostLikes(GameConstants.CustomerPostIndex, 23);
		GameConstants.SetCustPostCommentsNo(GameConstants.CustomerPostIndex, 12);
		GameConstants.SocialFollowers += (Random.Range(10, 21));
		GameConstants.CustomerPostIndex++;
	}

	/// <summary>
	/// Index is the card button value: the first character selects the requirement set, and the
	/// remainder is the card index. The invite button is hidden first and shown only when every
	/// unlock threshold of that set is met; for "0", that means bar counter at least 4, VIP sofa at
	/// least 1 and gaming machine at least 3. A first character outside 0 to 7 leaves it hidden.
	/// The panel is then moved beside the card and scaled open.
	/// </summary>
	public void VipPanalActions(string Index)
	{
		int VIPPanalCustDetailIndex = int.Parse(Index.Substring(1));
		VIPPanalDetails[0].InviteBtn.gameObject.SetActive(false);
		switch (Index.Substring(0, 1))
		{
			case "0":
				if (GameConstants.BarcounterUnlockedIndex >= 4 && GameConstants.VIPSofaUnlockedIndex >= 1 && GameConstants.GamingMachineUnlockedIndex >= 3)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "1":
				if (GameConstants.VIPFountainUnlockedIndex >= 1 && GameConstants.StreamingTVUnlockedIndex >= 2 && GameConstants.DJSetUnlockedIndex >= 5 && GameConstants.DrinkUnlockedIndex >= 9)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "2":
				if (GameConstants.StreamingSofaUnlockedIndex >= 4 && GameConstants.VIPSofaUnlockedIndex >= 3 && GameConstants.VIPStripFloorUnlockedIndex >= 2 && GameConstants.BarcounterUnlockedIndex >= 6)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "3":
				if (GameConstants.BarcounterUnlockedIndex >= 7 && GameConstants.VIPFountainUnlockedIndex >= 3 && GameConstants.GamingMachineUnlockedIndex >= 5 && GameConstants.DrinkUnlockedIndex >= 14)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "4":
				if (GameConstants.DJSetUnlockedIndex >= 7 && GameConstants.VIPSofaUnlockedIndex >= 4 && GameConstants.StreamingTVUnlockedIndex >= 4)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "5":
				if (GameConstants.VIPStripFloorUnlockedIndex >= 3 && GameConstants.VIPFountainUnlockedIndex >= 4 && GameConstants.StreamingSofaUnlockedIndex >= 6 && GameConstants.BarcounterUnlockedIndex >= 8)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "6":
				if (GameConstants.VIPSofaUnlockedIndex >= 5 && GameConstants.DJSetUnlockedIndex >= 10 && GameConstants.DrinkUnlockedIndex >= 20 && GameConstants.StreamingTVUnlockedIndex >= 5)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
			case "7":
				if (GameConstants.VIPSofaUnlockedIndex >= 6 && GameConstants.VIPStripFloorUnlockedIndex >= 5 && GameConstants.BarcounterUnlockedIndex >= 10 && GameConstants.DrinkUnlockedIndex >= 26 && GameConstants.VIPFountainUnlockedIndex >= 5 && GameConstants.GamingMachineUnlockedIndex >= 10)
				{
					VIPPanalDetails[0].InviteBtn.gameObject.SetActive(true);
				}
				break;
		}
		// x and z are fixed; y follows the card's parent, 0.1 lower.
		InMediaPopups[6].transform.position = new Vector3(-39.45f, CustomerDetailPanals[VIPPanalCustDetailIndex].parent.position.y - 0.1f, -35.02f);
		DropDownPopup(InMediaPopups[6].transform, true);
	}

	public void PlayerCommentActions(string ButtonAction)
	{
		Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(false);
		// At tutorial dialog 38, opening a reply moves the manager dialog on.
		if (GameConstants.ManagerDialogIndex == 38)
		{
			Gameplay.Ref.ManagerRef.NextDialog();
		}
		// A value without a '$' leaves Parts with a single element, and reading Parts[1] then
		// throws.
		string[] Parts = ButtonAction.Split('$');
		string Value = Parts[0];
		string CustIndex = Parts[1];
		// Only the first character is read, so the row must be a single digit.
		PostCommentIndex = int.Parse(Value.Substring(0, 1));
		int CommentPostIndex = int.Parse(CustIndex);
		switch (Value.Substring(1))
		{
			case "PlayerComment_Happy_VIP_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				// With PostIndex at -1, a nonzero LineNo returns exactly that line. Because each
				// call resets PostIndex, a preset PostIndex makes only the first of the three
				// options random.
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(1);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(2);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(3);
				break;
			case "PlayerComment_Happy_VIP_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(4);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(1);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(2);
				break;
			case "PlayerComment_Happy_Norm_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(3);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(4);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(1);
				break;
			case "PlayerComment_Happy_Norm_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(2);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(3);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(4);
				break;
			case "PlayerComment_Happy_Important_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(1);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(2);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(3);
				break;
			case "PlayerComment_Happy_Important_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Happy(4);
				PlayerCommentTexts[1].text = GetPlayerComm_Happy(1);
				PlayerCommentTexts[2].text = GetPlayerComm_Happy(2);
				break;
			case "PlayerComment_Sad_VIP_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(3);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(4);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(1);
				break;
			case "PlayerComment_Sad_VIP_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(2);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(3);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(4);
				break;
			case "PlayerComment_Sad_Norm_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(1);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(2);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(3);
				break;
			case "PlayerComment_Sad_Norm_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(4);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(1);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(2);
				break;
			case "PlayerComment_Sad_Important_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(3);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(4);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(1);
				break;
			case "PlayerComment_Sad_Important_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Sad(2);
				PlayerCommentTexts[1].text = GetPlayerComm_Sad(3);
				PlayerCommentTexts[2].text = GetPlayerComm_Sad(4);
				break;
			case "PlayerComment_Normal_VIP_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(1);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(2);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(3);
				break;
			case "PlayerComment_Normal_VIP_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(150, 201);
				TempFollowers = Random.Range(150, 201);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(4);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(5);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(6);
				break;
			case "PlayerComment_Normal_Norm_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(7);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(8);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(9);
				break;
			case "PlayerComment_Normal_Norm_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(50, 100);
				TempFollowers = Random.Range(50, 100);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(10);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(11);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(12);
				break;
			case "PlayerComment_Normal_Important_Male":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(7);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(8);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(9);
				break;
			case "PlayerComment_Normal_Important_Female":
				InMediaPopups[0].SetActive(true);
				TempLike = Random.Range(100, 150);
				TempFollowers = Random.Range(100, 150);
				PlayerCommentTexts[0].text = GetPlayerComm_Normal(10);
				PlayerCommentTexts[1].text = GetPlayerComm_Normal(11);
				PlayerCommentTexts[2].text = GetPlayerComm_Normal(12);
				break;
		}
		// Saved for the RegisterComment buttons, which add TempLike to this slot's likes.
		TempPostIndex = CommentPostIndex;
		// A tag matching no case leaves popup 0 as it was, and TempLike and TempFollowers keep
		// their previous values.
		if (InMediaPopups[0].activeSelf)
		{
			Gameplay.Ref.CanInteractWithNC = true;
		}
		// Resets the panel's y before tweening, so it always drops from the same height.
		InMediaPopups[5].transform.position = new Vector3(InMediaPopups[5].transform.position.x, 40.208f, InMediaPopups[5].transform.position.z);
		// Each call flips the panel: the first press opens it, the next press on any reply button
		// closes it.
		if (!CommentPanalCalled)
		{
			DropDownPopup(InMediaPopups[5].transform, true);
			CommentPanalCalled = true;
		}
		else
		{
			DropDownPopup(InMediaPopups[5].transform, false);
			CommentPanalCalled = false;
		}
	}

	/// <summary>
	/// Dispatches the social screen's button values; unknown values do nothing.
	/// </summary>
	public void SocialBtnActions(string BtnValue)
	{
		switch (BtnValue)
		{
			// The three RegisterComment cases differ only in which option text is copied and in
			// their tutorial handling at dialog 38 or 39: option 1 hides the pointer and adds no
			// bonus, while options 2 and 3 add 30 followers at once. All three add TempLike to
			// slot TempPostIndex and start draining TempFollowers.
			case "RegisterComment1":
				InMediaPopups[0].SetActive(false);
				TempCommentingEffect.Play();
				Gameplay.Ref.CanInteractWithNC = true;
				DropDownPopup(InMediaPopups[5].transform, false);
				CommentPanalCalled = false;
				// Adds the reward to the post's likes.
				GameConstants.SetCustPostLikes(TempPostIndex, GameConstants.GetCustPostLikes(TempPostIndex) + TempLike);
				// Started by name, so the increments appear over time rather than at once.
				StartCoroutine("ShowIncreasingFollowers");
				// PostCommentIndex is a row number, so the reply lands on whichever post that row
				// currently shows.
				HomePostContents[PostCommentIndex].PlayerCommOverCust.text = PlayerCommentTexts[0].text;
				if (!GameConstants.IsTutorialOn)
				{
					// The charm meter moves only outside the tutorial; at dialog 38 or 39 the
					// bar's parent is shown instead.
					HandleCharmMeter(true);
				}
				if (GameConstants.ManagerDialogIndex == 38 || GameConstants.ManagerDialogIndex == 39)
				{
					Gameplay.Ref.ManagerRef.NextDialog();
					Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(false);
					CharmMeterBar.transform.parent.gameObject.SetActive(true);
					FollowersEffect.Play();
				}
				break;
			case "RegisterComment2":
				Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(false);
				InMediaPopups[0].SetActive(false);
				DropDownPopup(InMediaPopups[5].transform, false);
				CommentPanalCalled = false;
				TempCommentingEffect.Play();
				HomePostContents[PostCommentIndex].PlayerCommOverCust.text = PlayerCommentTexts[1].text;
				GameConstants.SetCustPostLikes(TempPostIndex, GameConstants.GetCustPostLikes(TempPostIndex) + TempLike);
				StartCoroutine("ShowIncreasingFollowers");
				if (!GameConstants.IsTutorialOn)
				{
					HandleCharmMeter(true);
				}
				if (GameConstants.ManagerDialogIndex == 38 || GameConstants.ManagerDialogIndex == 39)
				{
					Gameplay.Ref.ManagerRef.NextDialog();
					GameConstants.SocialFollowers += 30;
					SocialFollowers.text = GameConstants.SocialFollowers.ToString();
					CharmMeterBar.transform.parent.gameObject.SetActive(true);
					FollowersEffect.Play();
				}
				break;
			case "RegisterComment3":
				Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(false);
				InMediaPopups[0].SetActive(false);
				DropDownPopup(InMediaPopups[5].transform, false);
				CommentPanalCalled = false;
				TempCommentingEffect.Play();
				HomePostContents[PostCommentIndex].PlayerCommOverCust.text = PlayerCommentTexts[2].text;
				GameConstants.SetCustPostLikes(TempPostIndex, GameConstants.GetCustPostLikes(TempPostIndex) + TempLike);
				StartCoroutine("ShowIncreasingFollowers");
				if (!GameConstants.IsTutorialOn)
				{
					HandleCharmMeter(true);
				}
				if (GameConstants.ManagerDialogIndex == 38 || GameConstants.ManagerDialogIndex == 39)
				{
					Gameplay.Ref.ManagerRef.NextDialog();
					GameConstants.SocialFollowers += 30;
					SocialFollowers.text = GameConstants.SocialFollowers.ToString();
					CharmMeterBar.transform.parent.gameObject.SetActive(true);
					FollowersEffect.Play();
				}
				break;
			// Rebuilds all three tabs before showing the screen, so they reflect the current
			// slots, then clears the pending count.
			case "OpenSocialMedia":
				ShowCustomerPosts();
				ShowPlayerPosts();
				ShowCustomerDetails();
				Gameplay.Ref.ShowHideFadeScreen(200, true);
				Gameplay.Ref.ManagerRef.MovePointer(TabsAndBtns[3].transform.position);
				InMediaPopups[1].SetActive(true);
				if (GameConstants.ManagerDialogIndex == 37)
				{
					Gameplay.Ref.ManagerRef.NextDialog();
				}
				GameConstants.TotalPendingPosts = 0;
				// Called after the count is zeroed, so the notification clears.
				Gameplay.Ref.NotifySocialMedia();
				Gameplay.Ref.HideButtons(-1);
				break;
			case "CloseSocialMedia":
				Gameplay.Ref.ShowHideFadeScreen(0, false);
				InMediaPopups[1].SetActive(false);
				Gameplay.Ref.EnableButtons();
				break;
			// Exactly one of pages 2 to 4 is active and exactly one tab highlight renderer is on.
			case "SocialHome":
				InMediaPopups[2].SetActive(true);
				InMediaPopups[3].SetActive(false);
				InMediaPopups[4].SetActive(false);
				TabsAndBtns[7].GetComponent<MeshRenderer>().enabled = true;
				TabsAndBtns[8].GetComponent<MeshRenderer>().enabled = false;
				TabsAndBtns[9].GetComponent<MeshRenderer>().enabled = false;
				break;
			case "SocialProfile":
				InMediaPopups[2].SetActive(false);
				InMediaPopups[3].SetActive(true);
				InMediaPopups[4].SetActive(false);
				TabsAndBtns[7].GetComponent<MeshRenderer>().enabled = false;
				TabsAndBtns[8].GetComponent<MeshRenderer>().enabled = true;
				TabsAndBtns[9].GetComponent<MeshRenderer>().enabled = false;
				break;
			case "SocialCustomers":
				InMediaPopups[2].SetActive(false);
				InMediaPopups[3].SetActive(false);
				InMediaPopups[4].SetActive(true);
				TabsAndBtns[7].GetComponent<MeshRenderer>().enabled = false;
				TabsAndBtns[8].GetComponent<MeshRenderer>().enabled = false;
				TabsAndBtns[9].GetComponent<MeshRenderer>().enabled = true;
				break;
		}
	}

	/// <summary>
	/// Adds TempFollowers to SocialFollowers in random steps of 5 to 19, one every 0.1 seconds.
	/// When less than 5 remain, the remainder is added and the loop ends. A negative remainder
	/// subtracts the overshoot, so the total added equals the starting TempFollowers. For 23: +10
	/// leaves 13, +12 leaves 1, +1 makes 23. For 7: +15 leaves -8, then -8 gives a net 7.
	/// </summary>
	IEnumerator ShowIncreasingFollowers()
	{
		while (TempFollowers > 0)
		{
			int Step = Random.Range(5, 20);
			GameConstants.SocialFollowers += Step;
			TempFollowers -= Step;
			if (TempFollowers < 5)
			{
				GameConstants.SocialFollowers += TempFollowers;
				TempFollowers = 0;
			}
			SocialFollowers.text = GameConstants.SocialFollowers.ToString();
			yield return new WaitForSeconds(0.1f);
		}
	}

	public string GetPlayerPost_Upgrade(int LineNo)
	{

		int Index;
		if (PostIndex == -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "Check out our newly installed product";
			case 2:
				return "Treat yourself with our newly installed products";
			case 3:
				return "Hope you’ll like the newly installed product";
			case 4:
				return "We would like you’ll to come and check out our new upgrades";


			default:
				return "We would like you’ll to come and check out our new upgrades";
		}
	}

	/// <summary>
	/// Shared rule of the text getters: a random line when PostIndex is not -1 or LineNo is 0,
	/// otherwise LineNo itself, after which PostIndex is reset to -1. Any number outside 1 to 4
	/// falls to the default text.
	/// </summary>
	public string GetPlayerPost_Screenshots(int LineNo)
	{
		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}

		PostIndex = -1;

		switch (Index)
		{
			case 1:
				return "Checkout the ambience of our club";
			case 2:
				return "Come, loose yourself in our esteemed club";
			case 3:
				return "Come and have a blast at our club with the best music in town";
			case 4:
				return "Come to the hippiest place in town";


			default:
				return "Come to the hippiest place in town";
		}
	}

	/// <summary>
	/// Random picks cover 1 to 6; PlayerCommentActions passes 1 to 4; anything outside 1 to 6
	/// returns the default.
	/// </summary>
	public string GetPlayerComm_Sad(int LineNo)
	{
		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 7);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "We are extremely sorry for the mistake";
			case 2:
				return "We assure you that this sort of thing will not happen again";
			case 3:
				return "We are sorry that you had to experience such a thing";
			case 4:
				return "We are ready to make up for it";
			case 5:
				return "We would like to give you complimentary drinks for our fuck up";
			case 6:
				return "We apologize for the inconvenience caused.";
			default:
				return "We are sorry";
		}
	}

	public string GetPlayerComm_Happy(int LineNo)
	{
		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "Well thank you, we’re glad you liked it.";
			case 2:
				return "Its our motto to keep our customers happy";
			case 3:
				return "We work only towards customer satisfaction";
			case 4:
				return "We do our best to keep you happy";
			default:
				return "We do our best to keep you happy";
		}
	}

	public string GetPlayerComm_Normal(int LineNo)
	{
		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "Well thank you sir/madam, we’re glad you liked our club/drink/ambience etc";
			case 2:
				return "Its our motto to keep our customers happy";
			case 3:
				return "We work only towards customer satisfaction";
			case 4:
				return "We do our best to keep you happy";
			case 5:
				return "We would like to give you complimentary drinks for our fuck up";
			case 6:
				return "We would like to give you complimentary drinks for our fuck up";
			case 7:
				return "We would like to give you complimentary drinks for our fuck up";
			case 8:
				return "We would like to give you complimentary drinks for our fuck up";
			case 9:
				return "We would like to give you complimentary drinks for our fuck up";
			case 10:
				return "We would like to give you complimentary drinks for our fuck up";
			case 11:
				return "We would like to give you complimentary drinks for our fuck up";
			case 12:
				return "We would like to give you complimentary drinks for our fuck up";
			default:
				return "We do our best to keep you happy";
		}
	}

	public string GetCustPost_Happy(int LineNo)
	{

		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(2, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}

		PostIndex = -1;

		switch (Index)
		{
			case 1:
				return "This is the best drink i’ve had";
			case 2:
				return "The ambience of this club is just too good";
			case 3:
				return "Thank you for the amazing weekend!";
			case 4:
				return "A new trend starting right here!";
			case 5:
				return "This is one of the best #club i’ve been to";
			case 6:
				return "This place is so chill!";
			case 7:
				return "Now that’s a club!";
			case 8:
				return "Nightclub Miami tonight for a chilled and relaxation night. #afterparty";
			case 9:
				return "This DJ is amazing!";
			case 10:
				return "Julie’s birthday night out! Glad we chose this place.";
			case 11:
				return "Ladies night! Having the best time with my gals!";
			case 12:
				return "The crowd is too happening";
			case 13:
				return "The music here is brilliant";
			case 14:
				return "I love this place";
			case 15:
				return "The lights here are too trippy";
			case 16:
				return "People seem to be enjoying alot out here";
			case 17:
				return "Music is trippin here!";
			case 18:
				return "Love this night club";
			case 19:
				return "Will be coming here every night";
			case 20:
				return "The service here is excellent";
			case 21:
				return "The waiters are damn quick";
			case 22:
				return "The manager is too kind";
			case 23:
				return "It’s officially my second home now!";
			default:
				return "People seem to be enjoying a lot here";
		}

	}

	/// <summary>
	/// Random picks cover 1 to 4 of the 18 lines; SetCustomerPost passes 1 to 4 explicitly, and
	/// numbers outside 1 to 18 return the default.
	/// </summary>
	public string GetCustPost_Sad(int LineNo)
	{

		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "This drink just sucks";
			case 2:
				return "I never ordered a lemonade, can’t they ever get orders right here?";
			case 3:
				return "The waiters are just not interested";
			case 4:
				return "The service here is too lousy";
			case 5:
				return "This place is too loud";
			case 6:
				return "The crowd here is too dull";
			case 7:
				return "The music here sucks";
			case 8:
				return "I’m legit bored";
			case 9:
				return "This is the worst club ever";
			case 10:
				return "Never coming here again";
			case 11:
				return "I hate this place";
			case 12:
				return "Okay, I’ve had enough of this club";
			case 13:
				return "I’d rather to go the next town than be here";
			case 14:
				return "This place sucks!";
			case 15:
				return "This place is boring af!";
			case 16:
				return "People seem to be damn bored out here";
			case 17:
				return "The DJ here sucks";
			case 18:
				return "DJ should go back to school";
			default:
				return "This seems like a lousy joint";
		}
	}

	/// <summary>
	/// Random picks cover 1 to 4 of the 10 lines; 10 and the default return the same text.
	/// </summary>
	public string GetCustPost_Normal(int LineNo)
	{

		int Index;
		if (PostIndex != -1 || LineNo == 0)
		{
			Index = Random.Range(1, 5);
		}
		else if (LineNo != 0)
		{
			Index = LineNo;
		}
		else
		{
			Index = PostIndex;
		}
		PostIndex = -1;
		switch (Index)
		{
			case 1:
				return "That chick in red dress is damn hot";
			case 2:
				return "The way she moves";
			case 3:
				return "I wish I could talk to her";
			case 4:
				return "She’s been staring at me for long now";
			case 5:
				return "I’m gonna beat up this person";
			case 6:
				return "This guy besides me is soo irritating";
			case 7:
				return "Why are people here so dull";
			case 8:
				return "Wow, she’s with the DJ.";
			case 9:
				return "DJ was LIT to infinity and beyond last night";
			case 10:
				return "It’s awkward seen the same people wearing the same clothes as last week lol";
			default:
				return "It’s awkward seen the same people wearing the same clothes as last week lol";
		}
	}

	/// <summary>
	/// Run on the InvokeRepeating schedule that ShowCustomerPosts starts. Each stored post gets a
	/// bonus by mood and importance, then a small baseline bump. For example, a Sad VIP post gains
	/// 175 to 225 likes while the follower count drops by 250 to 300.
	/// </summary>
	void IncreaseLikesandComments()
	{
		// Every stored post gains. Row is the HomePostContents row that shows post Index, laid
		// out as in ShowCustomerPosts; posts older than the last five have none.
		for (int Index = 0; Index < GameConstants.CustomerPostIndex; Index++)
		{
			// With CustomerPostIndex 7, slot 2 maps to row 0 and slot 1 to row -1, which is
			// skipped.
			int Row = Index - (GameConstants.CustomerPostIndex > 5 ? GameConstants.CustomerPostIndex - 5 : 0);
			// A mood matching none of the cases skips straight to the baseline bump below.
			switch (GameConstants.GetCustPostMood(Index))
			{
				case "Happy":
					if (Row >= 0)
						HomePostContents[Row].PlayerCommentBtn.gameObject.SetActive(true);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(150, 201));
						GameConstants.SocialFollowers += (Random.Range(250, 351));
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(40, 51));
						GameConstants.SocialFollowers += (Random.Range(100, 151));
					}
					else
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(60, 76));
						GameConstants.SocialFollowers += (Random.Range(150, 201));
					}
					break;
				case "Sad":
					if (Row >= 0)
						HomePostContents[Row].PlayerCommentBtn.gameObject.SetActive(true);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(175, 226));
						// Sad posts subtract followers, and nothing here clamps the count, so it
						// can fall below zero.
						GameConstants.SocialFollowers -= (Random.Range(250, 301));
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(50, 76));
						GameConstants.SocialFollowers -= (Random.Range(100, 151));
					}
					else
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(75, 101));
						GameConstants.SocialFollowers -= (Random.Range(150, 201));
					}
					break;
				case "Normal":
					if (Row >= 0)
						HomePostContents[Row].PlayerCommentBtn.gameObject.SetActive(false);
					if (GameConstants.GetCustPostImportance(Index) == "VIP")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(150, 201));
						GameConstants.SocialFollowers += (Random.Range(250, 350));
					}
					else if (GameConstants.GetCustPostImportance(Index) == "Normal")
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(30, 61));
						// Random.Range(100, 101) always returns 100.
						GameConstants.SocialFollowers += (Random.Range(100, 101));
					}
					else
					{
						GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(75, 100));
						GameConstants.SocialFollowers += (Random.Range(200, 251));
					}
					break;
			}
			// PreviousLikes is read after the mood bonus, so the difference checked below measures
			// only the bump on the next line, 2 to 9 from Random.Range(2, 10).
			int PreviousLikes = GameConstants.GetCustPostLikes(Index);
			GameConstants.SetCustPostLikes(Index, GameConstants.GetCustPostLikes(Index) + Random.Range(2, 10));
			// Adds 0 or 1 comment.
			GameConstants.SetCustPostCommentsNo(Index, GameConstants.GetCustPostCommentsNo(Index) + Random.Range(0, 2));
			if ((GameConstants.GetCustPostLikes(Index) - PreviousLikes) == 30)
			{
				HandleFollowers(50, true);
			}
		}
	}

	/// <summary>
	/// Tweens the popup's scale to y = 1 (open) or y = 0 (closed) over 0.2 seconds, with x and z
	/// set to 1. The false argument makes the target absolute, so repeated calls with the same flag
	/// settle at the same size. At tutorial dialog 38 or 39, the manager pointer is also moved to a
	/// fixed spot.
	/// </summary>
	public void DropDownPopup(Transform Popup, bool IsCalled)
	{
		if (GameConstants.ManagerDialogIndex == 38 || GameConstants.ManagerDialogIndex == 39)
		{
			Gameplay.Ref.ManagerRef.MovePointer(new Vector3(-0.471f, 0.147f, 8.87f));
		}
		HOTween.To(Popup, 0.2f, new TweenParms().Prop("localScale", new Vector3(1f, (IsCalled ? 1 : 0), 1f), false));
	}

	/// <summary>
	/// When IsIncreased is true, IncreaseValue is added; when it is false, IncreaseValue is
	/// subtracted.
	/// </summary>
	public void HandleFollowers(int IncreaseValue, bool IsIncreased)
	{
		if (IsIncreased)
			GameConstants.SocialFollowers += IncreaseValue;
		else
			GameConstants.SocialFollowers -= IncreaseValue;
	}

	/// <summary>
	/// Tweens the meter bar to x = 0.1 (increase) or x = -0.1 over 1.3 seconds toward an absolute
	/// position, so repeated calls with the same flag leave it in the same place. The effect plays
	/// on every call.
	/// </summary>
	public void HandleCharmMeter(bool IsIncreased)
	{
		if (IsIncreased)
			HOTween.To(CharmMeterBar.transform, 1.3f, new TweenParms().Prop("localPosition", new Vector3(.1f, 0f, -.04f)));
		else
			HOTween.To(CharmMeterBar.transform, 1.3f, new TweenParms().Prop("localPosition", new Vector3(-.1f, 0f, -.04f)));
		CharmEffect.Play();
	}

	/// <summary>
	/// Stores work, likes and dislikes keyed by customer name for 15 regular and 8 VIP customers,
	/// so CustomerNames needs at least 15 entries and VIPCustomerNames at least 8.
	/// ShowCustomerDetails reads these back by name, so this has to run before the customer tab is
	/// filled for its texts to appear.
	/// </summary>
	public void SetCustomerPersonalities()
	{
		GameConstants.SetCustWork(GameConstants.CustomerNames[0], "IT Technician");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[0], "Vodka, Video games");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[0], "White Collar snobs");
		GameConstants.SetCustWork(GameConstants.CustomerNames[1], "School Teacher");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[1], "Vodka, Pool");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[1], "Football");
		GameConstants.SetCustWork(GameConstants.CustomerNames[2], "Nurse");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[2], "Vodka, Video games");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[2], "Smoking");
		GameConstants.SetCustWork(GameConstants.CustomerNames[3], "Dog Trainer");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[3], "Vodka, Dancing");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[3], "Violence");
		GameConstants.SetCustWork(GameConstants.CustomerNames[4], "Fitness Instructor");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[4], "Rum, Football");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[4], "Video Games");
		GameConstants.SetCustWork(GameConstants.CustomerNames[5], "Model");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[5], "Video games, Hockey");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[5], "Smoking");
		GameConstants.SetCustWork(GameConstants.CustomerNames[6], "Gym Trainer");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[6], "Rum, Football");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[6], "Loud Music");
		GameConstants.SetCustWork(GameConstants.CustomerNames[7], "Hotel Manager");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[7], "Rum,  Pool");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[7], "Football");
		GameConstants.SetCustWork(GameConstants.CustomerNames[8], "Chef");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[8], "Whiskey, Pool");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[8], "Violence");
		GameConstants.SetCustWork(GameConstants.CustomerNames[9], "Air Hostess");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[9], "Whiskey, Crowded rooms");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[9], "Being alone");
		GameConstants.SetCustWork(GameConstants.CustomerNames[10], "Dietician");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[10], "Vodka, Pool");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[10], "Smokers");
		GameConstants.SetCustWork(GameConstants.CustomerNames[11], "Writer");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[11], "Whiskey, Crowded rooms");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[11], "Football");
		GameConstants.SetCustWork(GameConstants.CustomerNames[12], "Fashion Designer");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[12], "Vodka, Loud Music");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[12], "Pool");
		GameConstants.SetCustWork(GameConstants.CustomerNames[13], "PR Manager");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[13], "Rum, Hockey");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[13], "Being Alone");
		GameConstants.SetCustWork(GameConstants.CustomerNames[14], "Photographer");
		GameConstants.SetCustLikes(GameConstants.CustomerNames[14], "Rum, Video games");
		GameConstants.SetCustDislikes(GameConstants.CustomerNames[14], "Football");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[0], "Secretary of State");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[0], "Rum, Video games");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[0], "Smokers");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[1], "Model");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[1], "Vodka, Video games");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[1], "Football");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[2], "Actor");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[2], "Whiskey, Video games");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[2], "Being Alone");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[3], "Actor");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[3], "Whiskey, Smoking");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[3], "Video games");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[4], "IT CEO");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[4], "Whiskey, Football");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[4], "Crowded Rooms");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[5], "Singer");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[5], "Vodka, Loud Music");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[5], "Smokers");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[6], "Stripper");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[6], "Whiskey, Smoking");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[6], "Pool");
		GameConstants.SetCustWork(GameConstants.VIPCustomerNames[7], "Rugby Player");
		GameConstants.SetCustLikes(GameConstants.VIPCustomerNames[7], "Beer, Rugby");
		GameConstants.SetCustDislikes(GameConstants.VIPCustomerNames[7], "Pool");
	}
}
