/*
 * Runs a scripted tutorial as a state machine keyed on the shared
 * GameConstants.ManagerDialogIndex. Start sets the index to 10 and starts SetDialogs when the
 * tutorial flag is on; otherwise it turns the object off. NextDialog advances the index, fades the
 * dialog text out, and when the fade completes restarts SetDialogs. SetDialogs then sets the text,
 * the manager sprite, the pointer's placement and Gameplay state for the new index, and fades the
 * text back in. ShowHidePopup slides the manager image and the dialog panel on or off screen, and
 * MovePointer and ShowHideIcon move or pulse the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class Manager : MonoBehaviour
{
	public tk2dSprite ManagerImage;
	public tk2dTextMesh ManagerDialogs;
	public tk2dTextMesh TapToContinueText;
	public tk2dSlicedSprite FadeScreen;
	public Transform PointerIcon;
	public Vector3[] PointerPositions;

	void Start ()
	{
		// Any serialized PointerPositions are replaced with an empty array when the scene starts.
		PointerPositions = new Vector3[0];
		// Loops(-1, Yoyo) makes the pointer sprite's scale swing between its current value and 1.2
		// forever. This runs even when the tutorial is off.
		HOTween.To (PointerIcon.GetComponent<tk2dSprite> (), 0.4f, new TweenParms ().Prop ("scale", new Vector3 (1.2f, 1.2f, 1.2f)).Loops (-1, LoopType.Yoyo));
		if (GameConstants.IsTutorialOn) {
			// Starting at 10 skips cases 0 to 3. The first step shown is case 10.
			GameConstants.ManagerDialogIndex = 10;
			// NextDialog starts the coroutine by the same string name after each fade-out.
			StartCoroutine ("SetDialogs");
			ShowHidePopup (true);
			TapToContinueText.text = "Tap To Continue";
			// Camera dragging stays locked while the popup is up. Case 21 is the one step that
			// turns it back on.
			Gameplay.Ref.CanDragCamera = false;
			HOTween.To (ManagerImage.transform, 0.8f, new TweenParms ().Prop ("localScale", new Vector3 (1.025f, 1.025f, 1.025f)).Loops (-1, LoopType.Yoyo).Ease (EaseType.EaseInOutCirc));
		} else {
			// With the tutorial off, the whole object is deactivated, so no popup, pointer or
			// dialog step runs.
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Reads the index once, may wait first (cases 3, 12, 19, 21, 40), and then configures the
	/// scene for that step. The text alpha is restored only at the end, so the text stays invisible
	/// during any wait. An index with no case falls to default, which changes nothing but still
	/// fades the text in.
	/// </summary>
	IEnumerator SetDialogs ()
	{
		// The clip at AudClips[1] plays on every step, including steps that only hide the popup,
		// such as 13.
		Gameplay.Ref.PlayThisAudio (Gameplay.Ref.AudClips [1]);
		// Cases appear out of numeric order, but the order they run in follows the index. For
		// example, NextDialog moves 28 to 29 and then 29 to 30.
		switch (GameConstants.ManagerDialogIndex) {
		case 10:
			ShowHidePopup (true);
			Gameplay.Ref.CanDragCamera = false;
			ManagerDialogs.text = "Greetings my old friend. I'm ^CFBFF00FFRichard^CFFFFFFFF, I hope you remember me. It took you too many years to open up your father's club again, but i'm glad your doing it.";
			ManagerImage.SetSprite ("manager_excited");
			break;	
		case 11:
			ManagerDialogs.text = "I’m here to ^CFBFF00FFHelp you^CFFFFFFFF set up the club and get everything up and running.";
			ManagerImage.SetSprite ("manager_excited");
			break;
		case 12:
			ManagerDialogs.text = "To start with, lets go onto the ^CFBFF00FFStore^CFFFFFFFF to purchase a ^CFBFF00FFTable^CFFFFFFFF for our club.";
			ManagerImage.SetSprite ("manager_happy");
			// The tap prompt is hidden on steps where the pointer directs the player to a button
			// instead.
			TapToContinueText.gameObject.SetActive (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (true);
			// Starting at zero scale lets the next tween pop ExtraGOs[1] in to full size with an
			// EaseOutBack overshoot.
			Gameplay.Ref.ExtraGOs [1].transform.localScale = new Vector3 (0, 0, 0);
			HOTween.To (Gameplay.Ref.ExtraGOs [1].transform, 1.0f, new TweenParms ().Prop ("localScale", new Vector3 (1, 1, 1)).Ease (EaseType.EaseOutBack));
			// The 0.8 s wait lets most of the 1 s pop-in play before the pointer appears.
			yield return new WaitForSeconds (0.8f);
			PointerIcon.gameObject.SetActive (true);
			// This step glides the pointer into place over 0.3 s. Cases 17 and 19 snap it to the
			// same point.
			MovePointer (new Vector3 (-1.637f, -1.015f, 8.05f));
			break;
		case 13:
			ShowHidePopup (false);
			PointerIcon.gameObject.SetActive (false);
			break;
		case 14:
			ShowHidePopup (true);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			Gameplay.Ref.CanDragCamera = false;
			ManagerDialogs.text = "Now ^CFBFF00FFDrag^CFFFFFFFF the Table to place it anywhere in an ^CFBFF00FF Empty Space.^CFFFFFFFF";
			ManagerImage.SetSprite ("manager");
			break;
		case 15:
			ShowHidePopup (false);
			break;
		case 16:
			ShowHidePopup (true);
			TapToContinueText.gameObject.SetActive (true);
			Gameplay.Ref.CanDragCamera = false;
			ManagerDialogs.text = "Great Work !! Now lets ^CFBFF00FFHire Some Staff^CFFFFFFFF for our Club.";
			ManagerImage.SetSprite ("manager_excited");
			break;
		case 17:
			ManagerDialogs.text = "Lets go to the ^CFBFF00FFStore^CFFFFFFFF again to hire a ^CFBFF00FFWaiter^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_happy");
			TapToContinueText.gameObject.SetActive (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (true);
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.transform.localPosition = new Vector3 (-1.637f, -1.015f, 8.05f);
			break;
		case 18:
			ShowHidePopup (false);
			break;
		case 19:
			// The 4 s delay holds the popup back before it slides in again.
			yield return new WaitForSeconds (4.0f);
			ShowHidePopup (true);
			Gameplay.Ref.CanDragCamera = false;
			ManagerDialogs.text = "Well done ! But we also need a Bartender to help us prepare our drinks, lets visit the ^CFBFF00FFStore^CFFFFFFFF again to hire our ^CFBFF00FFBartender.^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_excited");
			TapToContinueText.gameObject.SetActive (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (true);
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.transform.localPosition = new Vector3 (-1.637f, -1.015f, 8.05f);
			break;
		case 20:
			ShowHidePopup (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			break;
		case 21:
			yield return new WaitForSeconds (3.0f);
			ShowHidePopup (true);
			// This is the only popup step here that re-enables camera dragging.
			Gameplay.Ref.CanDragCamera = true;
			ManagerDialogs.text = "Great !! We are now Ready to ^CFBFF00FFOpen^CFFFFFFFF up our club for ^CFBFF00FFCustomers.^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_excited");
			TapToContinueText.gameObject.SetActive (true);
			break;
		case 22:
			ShowHidePopup (false);
			Gameplay.Ref.SpawnCustomers ();
			Gameplay.Ref.FocusOn ("OutsideNC");
			break;
		case 23:
			ShowHidePopup (true);
			ManagerDialogs.text = "Tap on the ^CFBFF00FFCustomer^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_happy");
			Gameplay.Ref.FocusOn ("FirstCustomerOutsideNC");
			TapToContinueText.gameObject.SetActive (false);
			PointerIcon.gameObject.SetActive (true);
			// The pointer is detached from its parent and set to layer 0, then given a world
			// position, a scale of 5 and a tilt. This places it in the 3D scene over the customer
			// instead of in camera space. Cases 28, 29 and 36 undo this by reparenting it under
			// the tk2d camera on layer 5.
			PointerIcon.transform.parent = null;
			PointerIcon.gameObject.layer = 0;
			PointerIcon.transform.position = new Vector3 (-13.63f, 2.18f, 4.75f);
			PointerIcon.transform.localScale = new Vector3 (5, 5, 5);
			PointerIcon.transform.localRotation = Quaternion.Euler (30, 40, 0);
			break;
		case 29:
			ShowHidePopup (true);
			ManagerDialogs.text = "Our club seems a little ^CFBFF00FFDull.^CFFFFFFFF Lets Hire a ^CFBFF00FFDJ^CFFFFFFFF to get the Club grooving.";
			ManagerImage.SetSprite ("manager_thinking");
			PointerIcon.gameObject.SetActive (false);
			// The pointer is reattached under the camera. Its scale of -1 on every axis matches
			// the negative scale that ShowHideIcon uses.
			PointerIcon.parent = tk2dCamera.Instance.transform;
			PointerIcon.localRotation = Quaternion.Euler (0, 0, 0);
			PointerIcon.gameObject.layer = 5;
			Gameplay.Ref.ExtraGOs [1].SetActive (true);
			TapToContinueText.gameObject.SetActive (false);
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.localScale = Vector3.one * -1.0f;
			PointerIcon.transform.localPosition = new Vector3 (-1.637f, -1.015f, 8.05f);
			break;
		case 24:
			ShowHidePopup (true);
			ManagerDialogs.text = "Now ^CFBFF00FFTap on Table^CFFFFFFFF to guide the Customer there";
			ManagerImage.SetSprite ("manager_happy");

			// Transform.Find looks only at direct children named "TB_01(Clone)". If none is found,
			// the parent becomes null, and the local position below then acts as a world position.
			PointerIcon.transform.parent = Gameplay.Ref.ExtraGOs [3].transform.Find ("TB_01(Clone)");

			PointerIcon.transform.localPosition = new Vector3 (-0.2f, 1.39f, -2.39f);
			Gameplay.Ref.FocusOn ("Center");
			break;
		case 30:
			ShowHidePopup (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			PointerIcon.transform.localPosition = new Vector3 (-0.52f, 2.22f, -4.24f);
			break;
		case 25:
			ShowHidePopup (true);
			ManagerDialogs.text = "Tap on the ^CFBFF00FFDrinks Icon^CFFFFFFFF to make the ^CFBFF00FFWaiter^CFFFFFFFF come and attend the Customer.";
			ManagerImage.SetSprite ("manager_excited");
			PointerIcon.gameObject.SetActive (true);
			// Parenting to the first character of NCChars[0] keeps the pointer over that customer
			// as it moves.
			PointerIcon.transform.parent = Gameplay.Ref.NCChars [0].Characters [0].transform;
			PointerIcon.transform.localPosition = new Vector3 (2.16f, 4.62f, 0f);
			break;
		case 31:
			ShowHidePopup (true);
			ManagerDialogs.text = "Lets get our DJ his ^CFBFF00FFDJ Set^CFFFFFFFF from the Store.";
			ManagerImage.SetSprite ("manager_happy");
			
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.transform.localPosition = new Vector3 (-1.637f, -1.015f, 8.05f);
			break;
		case 32:
			ShowHidePopup (false);
			PointerIcon.gameObject.SetActive (true);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			break;
		case 26:
			ShowHidePopup (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			PointerIcon.gameObject.SetActive (false);
			break;
		case 28:
			ShowHidePopup (false);
			Gameplay.Ref.ExtraGOs [1].SetActive (false);
			PointerIcon.gameObject.SetActive (true);
			// This restores the camera-space pointer as in case 29, but with a positive unit
			// scale.
			PointerIcon.parent = tk2dCamera.Instance.transform;
			PointerIcon.localPosition = new Vector3 (1.26f, -0.64f, 8.96f);
			PointerIcon.localRotation = Quaternion.Euler (0, 0, 0);
			PointerIcon.localScale = Vector3.one;
			PointerIcon.gameObject.layer = 5;
			break;
		case 27:
			ShowHidePopup (true);
			ManagerDialogs.text = "Now click on ^CFBFF00FFBar Counter^CFFFFFFFF to prepare the Customer's Order";
			ManagerImage.SetSprite ("manager_excited");
			PointerIcon.gameObject.SetActive (true);
			// With no parent, the position set next is in world space.
			PointerIcon.transform.parent = null;
			PointerIcon.position = new Vector3 (-5.66f, 6.0f, 8.95f);
			break;
		case 33:
			ShowHidePopup (true);
			ManagerDialogs.text = "Great Job, Now Lets Get ^CFBFF00FFGrooving^CFFFFFFFF.";
			ManagerImage.SetSprite ("manager_winking");
			TapToContinueText.gameObject.SetActive (true);
			Gameplay.Ref.SpawnCustomers ();

			break;
		case 34:
			ManagerDialogs.text = "Tap on the ^CFBFF00FFCustomer^CFFFFFFFF";
			ManagerImage.SetSprite ("manager");
			Gameplay.Ref.FocusOn ("FirstCustomerOutsideNC");
			Gameplay.Ref.FocusOn ("CustomerOutsideNC");
			// CallSpotlight receives the transform of TempTutObjects.
			Gameplay.Ref.CallSpotlight (Gameplay.Ref.TempTutObjects.transform);
			ShowHidePopup (true);
			TapToContinueText.gameObject.SetActive (false);
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.transform.parent = null;
			PointerIcon.gameObject.layer = 0;
			PointerIcon.transform.position = new Vector3 (-13.63f, 2.18f, 4.75f);
			PointerIcon.transform.localScale = new Vector3 (5, 5, 5);
			PointerIcon.transform.localRotation = Quaternion.Euler (30, 40, 0);
			break;
		case 35:
			ShowHidePopup (true);
			ManagerDialogs.text = "Now tap on the ^CFBFF00FFDance Floor^CFFFFFFFF  to guide the Customer here.";
			ManagerImage.SetSprite ("manager_happy");
			Gameplay.Ref.FocusOn ("Center");
			PointerIcon.transform.parent = null;
			PointerIcon.transform.position = new Vector3 (-4.21f, 3.03f, 0.93f);
			PointerIcon.transform.rotation = Quaternion.Euler (30, 40, 0);
			PointerIcon.transform.localScale = new Vector3 (5, 5, 5);
			PointerIcon.gameObject.SetActive (true);
			break;
		case 36:
			PointerIcon.gameObject.SetActive (false);
			PointerIcon.parent = tk2dCamera.Instance.transform;
			PointerIcon.localPosition = new Vector3 (1.26f, -0.64f, 8.96f);
			PointerIcon.rotation = Quaternion.Euler (0, 0, 0);
			PointerIcon.localScale = Vector3.one * -1.0f;
			PointerIcon.gameObject.layer = 5;
			ShowHidePopup (false);
			Gameplay.Ref.TempJugadPointer.SetActive (false);
			break;
		case 37:
			// The image is moved off to x 3 and shrunk to 0.8. ShowHidePopup then tweens it back
			// to x 1.36, so it slides in.
			ManagerImage.transform.localPosition = new Vector3 (3, 0.46f, -0.22f);
			ManagerImage.scale = new Vector3 (0.8f, 0.8f, 0.8f);
			ShowHidePopup (true);
			ManagerDialogs.text = "This is the ^CFBFF00FFSocial Button^CFFFFFFFF which Opens up our in-game ^CFBFF00FFSocial Media Page.^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_excited");
			Gameplay.Ref.SocialBtn.SetActive (true);
			// The social button pulses every 0.2 s until case 38 kills its tweens.
			HOTween.To (Gameplay.Ref.SocialBtn.transform, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1.1f, 1.1f, 1.1f)).Loops (-1, LoopType.Yoyo));
			TapToContinueText.gameObject.SetActive (false);
			PointerIcon.gameObject.SetActive (true);
			PointerIcon.localPosition = new Vector3 (-1.6f, -0.62f, 8.87f);
			break;
		case 38:
			ManagerDialogs.text = "Looks like the ^CFBFF00FFCustomer has posted^CFFFFFFFF on our Page, lets tap on the ^CFBFF00FF'+' Button to add a Comment^CFFFFFFFF";
			ManagerImage.SetSprite ("manager_thinking");
			HOTween.Kill (Gameplay.Ref.SocialBtn.transform);
			// A negative x scale mirrors the image. The position x -1.36 matches where
			// ShowHidePopup places it at index 39.
			ManagerImage.scale = new Vector3 (-0.6f, 0.6f, 0.6f);
			ManagerImage.transform.localPosition = new Vector3 (-1.36f, 0.34f, -0.22f);
			TapToContinueText.gameObject.SetActive (false);
			// This step advances by itself after 2 s. The 0.4 s fade-in has finished by then, so
			// NextDialog's tween guard lets the call through to 39.
			Invoke ("NextDialog", 2.0f);
			break;
		case 39:
			ShowHidePopup (false);
			// At index 39, ShowHidePopup(false) still slides the image to x 3.0, and the pointer
			// glides to the new local position.
			MovePointer (new Vector3 (1.0f,-0.37f,8.87f));
			break;
		case 40:
			yield return new WaitForSeconds (3.0f);
			ShowHidePopup (true);
			SocialPosts.SocialPostRef.CharmMeterBar.transform.parent.gameObject.SetActive (true);
			// The image is restored to a positive, unmirrored 0.6 scale after the mirrored pose
			// from case 38.
			ManagerImage.scale = new Vector3 (0.6f, 0.6f, 0.6f);
			TapToContinueText.gameObject.SetActive (true);
			ManagerDialogs.text = "Interacting with the ^CFBFF00FFCustomer's Posts^CFFFFFFFF, helps increase the number of ^CFBFF00FFFollowers^CFFFFFFFF, which in turn helps you keep your ^CFBFF00FFCharm Meter^CFFFFFFFF on the ^CFBFF00FFPositive side^CFFFFFFFF.";
			ManagerImage.SetSprite ("manager");
			break;
		case 41:
			PointerIcon.gameObject.SetActive (false);
			SocialPosts.SocialPostRef.SocialBtnActions ("CloseSocialMedia");
			ManagerDialogs.text = "The ^CFBFF00FFCharm Meter^CFFFFFFFF denotes the ^CFBFF00FFReputation of your Club^CFFFFFFFF. The Goal is to keep the Charm Meter on the ^CFBFF00FFPositive side^CFFFFFFFF.";
			ManagerImage.SetSprite ("manager_thinking");
			SocialPosts.SocialPostRef.HandleCharmMeter (true);
			break;
		case 42:
			ShowHidePopup (false);
			// The Gameplay coroutine is started by name, with "OpenLevelUpPopup" as its argument.
			Gameplay.Ref.StartCoroutine ("ButtonActions", "OpenLevelUpPopup");
			break;
		case 43:
			ShowHidePopup (true);
			Gameplay.Ref.HideButtons (-1);
			ManagerDialogs.text = "We are almost done with the ^CFBFF00FFTutorial^CFFFFFFFF. Now let's just give a ^CFBFF00FFHip Name^CFFFFFFFF to our Club.";
			ManagerImage.SetSprite ("manager_excited");
			Gameplay.Ref.FocusOn ("NamePlate");
			Gameplay.Ref.ExtraGOs [11].SetActive (true);
			Gameplay.Ref.StartCoroutine ("PlayStaffPlacingEffects", Gameplay.Ref.ExtraGOs [11].transform);
			TapToContinueText.gameObject.SetActive (false);
			// DestroyImmediate removes the tutorial customer at once. Clear then drops its stale
			// entry from the list, and the dance floor count is reset to 0.
			DestroyImmediate (Gameplay.Ref.NCChars [0].Characters [0].gameObject, true);
			Gameplay.Ref.NCChars [0].Characters.Clear ();
			GameConstants.NoOfCustDanceFloor = 0;
			TapToContinueText.gameObject.SetActive (false);
			break;
		case 44:
			ManagerDialogs.text = "Great, I Loved the name. Looks like you're ^CFBFF00FFReady to run the Club^CFFFFFFFF on your own now. I'll keep ^CFBFF00FFPopping in^CFFFFFFFF to help You when Needed.";
			ManagerImage.SetSprite ("manager_excited");
			TapToContinueText.gameObject.SetActive (true);
			break;
		case 45:
			ShowHidePopup (false);
			Gameplay.Ref.hudItems.CurrentXP.GetComponent<MeshRenderer> ().enabled = true;
			// Clearing this flag means Start will deactivate the manager the next time it runs.
			GameConstants.IsTutorialOn = false;
			Gameplay.Ref.FocusOn ("Center");
			Gameplay.Ref.SpawnCustomers ();
			// Every popup in AllPopups[5] is switched on.
			for (int i = 0; i < Gameplay.Ref.AllPopups [5].Popups.Length; i++) {
				Gameplay.Ref.AllPopups [5].Popups [i].SetActive (true);

			}
			break;
		// Cases 0 to 3 form a separate opening run. Case 3 hides the popup, waits 1 s, sets the
		// index to 10 and sends FillGlass to the main camera's object.
		case 0:
			ManagerDialogs.text = "What's up my old friend ? I heard you're opening your father's club again";
			break;
		case 1:
			ManagerDialogs.text = "I have worked at Marriot hotels for the past 10 years.";
			break;
		case 2:
			ManagerDialogs.text = "I am here to help you set up your club.";
			break;
		case 3:
			ShowHidePopup (false);
			yield return new WaitForSeconds (1.0f);
			GameConstants.ManagerDialogIndex = 10;
			Camera.main.SendMessage ("FillGlass");
			break;
		default:
			break;
		} 

		// This fades the text alpha back to 1 over 0.4 s. Together with NextDialog's fade to 0, it
		// makes a crossfade between lines.
		HOTween.To (ManagerDialogs, 0.4f, new TweenParms ().Prop ("color", new Color (1, 1, 1, 1)).Ease (EaseType.Linear));
		yield break;


	}

	/// <summary>
	/// While a tween on ManagerDialogs is running, the call returns early, so the index advances at
	/// most once per fade cycle. For example, at index 16 a tap sets 17, fades the text to alpha 0
	/// over 0.4 s, and then runs case 17.
	/// </summary>
	public void NextDialog ()
	{
		if (HOTween.IsTweening (ManagerDialogs))
			return;
		// Index 2501 does not increment. It hides the popup and jumps to step 28.
		if (GameConstants.ManagerDialogIndex == 2501) {
			ShowHidePopup (false);
			GameConstants.ManagerDialogIndex = 28;
		} else
			GameConstants.ManagerDialogIndex++;
		HOTween.To (ManagerDialogs, 0.4f, new TweenParms ().Prop ("color", new Color (1, 1, 1, 0)).Ease (EaseType.Linear).OnComplete (delegate {
			StartCoroutine ("SetDialogs");
		})); 
	}

	public void ShowHidePopup (bool ShouldShow)
	{
		// At index 39, the shown position is x -1.36, on the opposite side, to suit the mirrored
		// image from case 38. The hidden position is x 3.0 in both branches.
		if (GameConstants.ManagerDialogIndex == 39) {
			HOTween.To (ManagerImage.transform, 0.8f, new TweenParms ().Prop ("localPosition", new Vector3 (ShouldShow ? -1.36f : 3.0f, 0.34f, -0.22f)).Ease (EaseType.EaseOutCirc));
		} else {
			HOTween.To (ManagerImage.transform, 0.8f, new TweenParms ().Prop ("localPosition", new Vector3 (ShouldShow ? 1.36f : 3.0f, 0.34f, -0.22f)).Ease (EaseType.EaseOutCirc));
		}
		// The dialog panel is the text's parent. It rises to y 0.3 when shown and drops to y -1.2
		// when hidden.
		HOTween.To (ManagerDialogs.transform.parent, 0.8f, new TweenParms ().Prop ("localPosition", new Vector3 (0, ShouldShow ? 0.3f : -1.2f, -0.2f)).Ease (EaseType.EaseOutCirc));
	}

	public void ShowHideIcon (bool status)
	{
		if (status) {
			PointerIcon.gameObject.SetActive (true);
			// The pointer scale bounces to -1.3 and restarts every second with no end.
			HOTween.To (PointerIcon, 1.0f, new TweenParms ().Prop ("localScale", new Vector3 (-1.3f, -1.3f, -1.3f)).Ease (EaseType.EaseInBounce).Loops (-1, LoopType.Restart));
		} else {
			PointerIcon.gameObject.SetActive (false);
			PointerIcon.transform.localScale = new Vector3 (-1, -1, -1);
			// HOTween.Kill with no argument stops every running tween, not only the pointer's.
			// That includes the pointer pulse from Start, the manager image loop and any dialog
			// fade in progress.
			HOTween.Kill ();
		}
	}

	/// <summary>
	/// Activates the pointer and tweens it linearly over 0.3 s. The target is a local position, so
	/// it is relative to the pointer's current parent.
	/// </summary>
	public void MovePointer (Vector3 TargetPosition)
	{
		PointerIcon.gameObject.SetActive (true);
		HOTween.To (PointerIcon, 0.3f, new TweenParms ().Prop ("localPosition", TargetPosition).Ease (EaseType.Linear));
	}
}
