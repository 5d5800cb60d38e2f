/*
 * Writes fixed sample social-feed posts into GameConstants storage and shows customer details one
 * second after start. Each customer post fills every field at slot CustomerPostIndex and then
 * advances it, so successive calls append rather than overwrite; PlayerPost does the same with
 * PlayerPostIndex. The follower count rises for happy posts and falls for the sad one. Two button
 * handlers switch the social panels held in SocialPopups.
 */
using UnityEngine;
using System.Collections;
using static SocialPosts;
public class TempMain : MonoBehaviour {

	public GameObject[] SocialPopups;
	// Use this for initialization
	void Start () {
		Invoke ("Test", 1f);
	}

	void Test()
	{
		SocialPostRef.ShowCustomerDetails ();
	}

	public void JamesPost()
	{
		GameConstants.SetPostingCustName (GameConstants.CustomerPostIndex, "James");
		GameConstants.SetCustPost (GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy (2));
		GameConstants.SetCustProPic (GameConstants.CustomerPostIndex, "James");
		GameConstants.SetCustPostLikes (GameConstants.CustomerPostIndex, 23);
		GameConstants.SetCustPostCommentsNo (GameConstants.CustomerPostIndex, 12);
		// Random.Range with ints excludes the upper bound, so followers gain 10 to 20.
		GameConstants.SocialFollowers += Random.Range (10, 21);
		GameConstants.SetCustPostGender (GameConstants.CustomerPostIndex, "Male");
		GameConstants.SetCustPostMood (GameConstants.CustomerPostIndex, "Happy");
		GameConstants.SetCustPostImportance (GameConstants.CustomerPostIndex, "VIP");
		GameConstants.SetCustPostTime (GameConstants.CustomerPostIndex, 0);
		GameConstants.CustomerPostIndex++;

	}

	/// <summary>
	/// Same steps as JamesPost with a caller-supplied name, gender, mood and importance; the
	/// profile picture key reuses the name, while post text, likes and comment count stay fixed.
	/// </summary>
	public void CustomerPost(string CustName, string Gender, string CustMood, string CustImp)
	{
		GameConstants.SetPostingCustName (GameConstants.CustomerPostIndex,CustName);
		GameConstants.SetCustPost (GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Happy (2));
		GameConstants.SetCustProPic (GameConstants.CustomerPostIndex, CustName);
		GameConstants.SetCustPostLikes (GameConstants.CustomerPostIndex, 23);
		GameConstants.SetCustPostCommentsNo (GameConstants.CustomerPostIndex, 12);
		GameConstants.SocialFollowers += Random.Range (10, 21);
		GameConstants.SetCustPostGender (GameConstants.CustomerPostIndex, Gender);
		GameConstants.SetCustPostMood (GameConstants.CustomerPostIndex, CustMood);
		GameConstants.SetCustPostImportance (GameConstants.CustomerPostIndex, CustImp);
		GameConstants.SetCustPostTime (GameConstants.CustomerPostIndex, 0);
		GameConstants.CustomerPostIndex++;
	}

	public void MaryPost()
	{
		GameConstants.SetPostingCustName (GameConstants.CustomerPostIndex, "Mary");
		GameConstants.SetCustPost (GameConstants.CustomerPostIndex, SocialPostRef.GetCustPost_Sad (3));
		GameConstants.SetCustProPic (GameConstants.CustomerPostIndex, "Mary");
		GameConstants.SetCustPostLikes (GameConstants.CustomerPostIndex, 41);
		GameConstants.SetCustPostCommentsNo (GameConstants.CustomerPostIndex, 20);
		// Sad posts remove 10 to 20 followers.
		GameConstants.SocialFollowers -= Random.Range (10, 21);
		GameConstants.SetCustPostGender (GameConstants.CustomerPostIndex, "Female");
		GameConstants.SetCustPostMood (GameConstants.CustomerPostIndex, "Sad");
		GameConstants.SetCustPostImportance (GameConstants.CustomerPostIndex, "Normal");
		GameConstants.SetCustPostTime (GameConstants.CustomerPostIndex, 0);
		GameConstants.CustomerPostIndex++;
	}

	public void PlayerPost()
	{
		GameConstants.SetPlayerPost(GameConstants.PlayerPostIndex, SocialPostRef.GetPlayerPost_Upgrade(0));
		GameConstants.SetPlayerPostTime(GameConstants.PlayerPostIndex, 0);
		GameConstants.PlayerPostIndex++;
	}

	/// <summary>
	/// Coroutine for the open action: index 0 is the social window, shown before the customer and
	/// player posts are listed; any other action only waits a zero-second delay.
	/// </summary>
	IEnumerator ButtonActions(string action)
	{
		switch (action) {
		case "OpenSocialMedia":
			SocialPopups [0].SetActive (true);
			SocialPostRef.ShowCustomerPosts ();
			SocialPostRef.ShowPlayerPosts ();
			break;
		}
		yield return new WaitForSeconds (0f);
	}

	/// <summary>
	/// Indexes 1 to 3 are exclusive tabs, so each tab case shows one and hides the other two;
	/// closing only hides the window at index 0 and leaves the tab state as it was.
	/// </summary>
	void SocialMediaButtonActions(string Action)
	{
		switch (Action) {
		case "CloseSocialMedia":
			SocialPopups [0].SetActive (false);
			break;
		case "SocialHome":
			SocialPopups [1].SetActive (true);
			SocialPopups [2].SetActive (false);
			SocialPopups [3].SetActive (false);
			break;
		case "SocialProfile":
			SocialPopups [1].SetActive (false);
			SocialPopups [2].SetActive (true);
			SocialPopups [3].SetActive (false);
			break;
		case "SocialCustomers":
			SocialPopups [1].SetActive (false);
			SocialPopups [2].SetActive (false);
			SocialPopups [3].SetActive (true);
			break;
		}
	}
}
