/*
 * Drives one club customer through a visit. The customer walks to a slot outside and is guided by
 * taps to a table or the dance floor. At a table it waits for a waiter, orders a drink and drinks
 * it, then walks out and destroys itself. CurrentStatus is the shared state that each handler
 * checks before it acts. Handlers move the customer through PathRef by setting its target, calling
 * SearchPath and toggling canMove, while TargetReached and OnTriggerEnter advance the status on
 * arrival. Invoke and StartCoroutine call several methods by name, so renaming them breaks those
 * calls.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Customer : MonoBehaviour {
	
	bool IsStartedMoving ;
	
	public bool	IsDrinksOver ;
	public Animation CustomerAnim ;
	
	public GameConstants.CstmrSts CurrentStatus ;
	public GameConstants.CstmrLvl CustomerLevel ;
	
	[System.Serializable]
	public class CustomerPopupDetails{
		public tk2dSprite OrderImage ;
		public tk2dTextMesh Price ;		
	}
	public CustomerPopupDetails CustPopup ;
	public Pathfinding.AIPath PathRef ;
	
	public string DrinkName ;
	public Transform[] MyPopups ;
	
	public GameObject AssignedWaiter ;
	
	public string RealName ;
	public tk2dSprite CustomerEatingDish ;
	
	/// <summary>
	/// Name of the table chosen in GuideMe. OnTriggerEnter seats the customer only at a table with
	/// this name.
	/// </summary>
	public string	TableToSit = string.Empty ;
	
	/// <summary>
	/// Index into GameConstants.PositionOutsideNC for this customer. Start sets it from the
	/// NCChars[6] count, and ReposOutside walks back to it.
	/// </summary>
	public int OutsideNCPosIndex ;
	
	/// <summary>
	/// Position saved just before snapping onto a seat. An x of -100 means nothing is saved, and
	/// GuideMe and GoOut each restore it once before walking off.
	/// </summary>
	Vector3	LastPos ;
	
	void Start () {
		
		this.CurrentStatus = GameConstants .CstmrSts.WalkingToClub ;
		IsStartedMoving = true ;
		
		// Picks the outside slot from the NCChars[6] count minus one, so three characters there
		// gives PositionOutsideNC[2].
		this.PathRef .target = GameConstants .PositionOutsideNC [Gameplay.Ref.NCChars[6].Characters.Count-1];
	
		OutsideNCPosIndex = Gameplay.Ref.NCChars[6].Characters.Count-1 ;
		
		// Integer Random.Range excludes its upper bound, so any Drinks entry can be chosen.
		this .DrinkName = ServeItems .Drinks[UnityEngine .Random .Range (0, ServeItems .Drinks .Length)] ;		
		
		// Element 0 of the drink's stats is shown as the price, and DrinkingDone later copies it
		// onto the table marker's name.
		this .CustPopup .Price .text = Gameplay.Ref.ServItms.GetDrinksStat(DrinkName)[0].ToString() ;		
		
		RealName = this.gameObject.name ;		
		
		CustPopup .OrderImage .SetSprite (this .DrinkName);
			
		CustomerAnim  = GetComponent<Animation>() ;
	
		CustomerAnim["walk_1"].speed=1.5f ;
		CustomerAnim["walk_2"].speed=1.5f ;
			
		PlayThisAnim("walk_1") ;
		LastPos = new Vector3(-100,-100,-100) ;
	}
	
	void AttendMe(){
		
		// Customers who are still walking or waiting outside ignore taps.
		if(CurrentStatus == GameConstants.CstmrSts.WaitingOutsideClub || CurrentStatus == GameConstants.CstmrSts.Walking || CurrentStatus == GameConstants.CstmrSts.WalkingToClub ){
			return ;
		}
		if(CurrentStatus == GameConstants .CstmrSts.IdleWaiting )
		{			
			// IdleWaiting is set by DancingTimeOver, so a dancer whose time is up becomes ready to
			// move when tapped.
			this .CurrentStatus = GameConstants .CstmrSts.ReadyToMove ;
		}
		else if(CurrentStatus == GameConstants .CstmrSts.WaitingForWaiter)
		{
			// Only one waiter is requested, and repeat taps keep the existing one.
			if(AssignedWaiter == null)
				AssignedWaiter = Gameplay .Ref .AssignWaiterToCustomer (this .transform .parent .gameObject);
		}
		else if(CurrentStatus == GameConstants .CstmrSts.Drinking || CurrentStatus == GameConstants .CstmrSts.DrinkingDone)
		{

			return ;
		}
		else if(MyPopups[1].gameObject .activeSelf && !HOTween.IsTweening(this.MyPopups[1]))
		{
			// Reached once GiveOrder has shown MyPopups[1]. The IsTweening check stops a second
			// tap from resending the order while the popup is flying away.
			Gameplay .Ref .PlayThisAudio (Gameplay .Ref .AudClips [9]);			
			// Over 1.5 s the popup flies to ExtraGOs[5] while shrinking to 0.2. On arrival it
			// hides, and ExtraGOs[2] pulses to 1.05 and back.
			HOTween.To(this.MyPopups[1], 1.5f, new TweenParms().Prop("position", Gameplay .Ref .ExtraGOs [5].transform.position + new Vector3 (0, 1.5f, 0), false).Ease(EaseType.EaseInOutCubic).OnComplete(() => {
				this.MyPopups[1].gameObject .SetActive (false) ;
				HOTween.To(Gameplay .Ref .ExtraGOs [2].transform, 0.4f, new TweenParms().Prop("localScale", new Vector3 (1.05f,1.05f,1.05f), false).Loops(2,LoopType.Yoyo).Ease(EaseType.EaseOutBounce)) ;
			})) ;
			HOTween.To(this.MyPopups[1], 1.5f, new TweenParms().Prop("localScale", new Vector3 (0.2f,0.2f,0.2f), false).Ease(EaseType.EaseInOutCubic)) ;
			// Relies on AssignedWaiter having been set by the WaitingForWaiter branch on an
			// earlier tap.
			this .AssignedWaiter .SendMessage ("WalkAfterTakingOrder");		
			// Taking the order gives 1, 3 or 5 XP for Normal, Important and VIP customers.
			if(CustomerLevel == GameConstants .CstmrLvl .Normal){
				Gameplay .Ref .UpdateXPMeter (1);}
			else if(CustomerLevel == GameConstants .CstmrLvl .Important){
				Gameplay .Ref .UpdateXPMeter (3 );
			}
			else if(CustomerLevel == GameConstants .CstmrLvl .VIP){
				Gameplay .Ref .UpdateXPMeter (5 );
			}
			
			// Let the Chef get the Order
			
			for(int i=1;i<4;i++){
				// Order slots run from 1 to 3. The drink goes into the first empty slot and the
				// loop stops, so with all three slots filled the order is stored nowhere.
				if(GameConstants .GetOrder (i) == string.Empty ){
					GameConstants .SetOrder(i,this .DrinkName); 																	
					GameConstants .SetCustomerNameForOrder(i, name) ;
					GameConstants .TotalPendingOrder ++ ;
					Gameplay .Ref .NotifyOrder() ;																		
					break ;
				}
			}
		}
	}
	public void WaveForWaiter(){
		PlayThisAnim("sitwave") ;
		// Reschedules itself every 5 to 9 whole seconds until GiveOrder cancels it.
		Invoke("WaveForWaiter",UnityEngine .Random .Range (5, 10)) ;
	}
	public void GiveOrder(){
			
		// Acts only while the waiting popup is showing, so repeat calls do nothing.
		if(MyPopups[0].gameObject .activeSelf ){
			MyPopups[0].gameObject .SetActive (false) ;
			MyPopups[1].gameObject .SetActive (true);
			MyPopups[1].transform.rotation = Quaternion.Euler(30, 40, 0) ;		
			if(GameConstants.IsTutorialOn == true){
				Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(true) ;
				Gameplay.Ref.ManagerRef.PointerIcon.localPosition = new Vector3(1.56f,4.34f,0.38f) ;

			}
				// Status advances only from WaitingForWaiter, which is also when the wave loop is
				// stopped.
				if(CurrentStatus == GameConstants .CstmrSts.WaitingForWaiter ){
				//Got the Waiter
				CancelInvoke("WaveForWaiter") ;
				CurrentStatus = GameConstants.CstmrSts.WaitingForOrder ;
			}
		}		
	}
	/// <summary>
	/// First check if the customer was sitting,then only guide him from the table
	/// To be called when player has	tapped on the Dance floor to send the customer
	/// </summary>
	/// <param name="go">The other object that was tapped.To check if it was another customer or not</param>
	void GuideMe(GameObject go)
	{
		// Only customers parented to ExtraGOs[3] can be guided. Seated customers stay parented to
		// their table until DrinkingDone moves them back.
		if(transform.parent != Gameplay.Ref.ExtraGOs[3].transform)
			{
			return ;
		}		
		PathRef .canMove = true ;
		PlayThisAnim  ("walk_1") ;
		Gameplay .Ref .StartCoroutine ("ButtonActions","CloseCustPopup");
			
		// For any status except WaitingOutsideClub, the customer moves from NCChars[6] to
		// NCChars[0]. It is added only if absent, and the others are repositioned.
		if(CurrentStatus != GameConstants .CstmrSts.WaitingOutsideClub ){
			Gameplay .Ref .NCChars[6].Characters .Remove (this .gameObject) ;
			if(!Gameplay .Ref .NCChars[0].Characters .Contains (this .gameObject))
				Gameplay .Ref .NCChars[0].Characters .Add (this .gameObject) ;
			Gameplay .Ref .StartCoroutine ("RepositionCustomersOutsideNC") ;			
			this .CurrentStatus = GameConstants .CstmrSts.Walking ;
			
			Gameplay.Ref.ExtraGOs[4].SetActive(false) ;					
		}		
		// Only a table tagged DineTable can be a seat target. Its name is stored so that
		// OnTriggerEnter seats the customer at that table alone.
		if(go .CompareTag ("DineTable") && transform.parent == Gameplay.Ref.ExtraGOs[3].transform){
			GuideMe (go.transform.position) ;		
			TableToSit = go .name ;
			Gameplay.Ref.ManagerRef.ShowHidePopup(false) ;
		}
		
	}
	/// <summary>
	/// Guides the customer to a destination.
	/// </summary>
	/// <param name="DancePos">Dance position,destination</param>
	
	void GuideMe(Vector3 DancePos)
	{
		if(transform.parent != Gameplay.Ref.ExtraGOs[3].transform )
		{
			return ;
		}		
		// A destination y above 900 marks a dance trip, which TargetReached checks as
		// GoingForDance. The target itself keeps only x and z.
		if(DancePos.y>900){
			CurrentStatus = GameConstants .CstmrSts .GoingForDance;
		}
		else{
			CurrentStatus = GameConstants .CstmrSts .Walking;
		}
		// Only the front customer of NCChars[6] (index 0) is moved to NCChars[0] here.
		if(Gameplay.Ref.NCChars[6].Characters.Contains(this .gameObject) && (Gameplay.Ref.NCChars[6].Characters.IndexOf(this .gameObject) == 0)){
			Gameplay .Ref .NCChars[6].Characters .Remove (this .gameObject) ;
			Gameplay .Ref .NCChars[0].Characters .Add (this .gameObject) ;
			Gameplay .Ref .StartCoroutine ("RepositionCustomersOutsideNC") ;
		}
		// Steps back from the seat to the spot saved in OnTriggerEnter before pathing.
		if(LastPos .x != -100){
			transform .position = LastPos ;
			LastPos = new Vector3 (-100,-100,-100);
		}
		this .PathRef .target = new Vector3 (DancePos .x,0,DancePos .z) ;		
		PathRef .SearchPath () ;
		PathRef .canMove = true ;		
		PlayThisAnim ("walk_1") ;
		
	}
	/// <summary>
	/// Walks back to the outside slot at OutsideNCPosIndex. A fresh SearchPath is needed for the
	/// new target.
	/// </summary>
	void ReposOutside(){					
		PathRef .canMove = true ;		
		PlayThisAnim ("walk_1") ;			
		PathRef .target =  GameConstants .PositionOutsideNC [OutsideNCPosIndex] ;
		PathRef .SearchPath () ;
	}
	//Causes the Customer to get tired,after he has stayed for sometime
	void CustomerGetTired() {			
		PathRef .canMove = true ;		
		PlayThisAnim  ("walk_1") ;									
		CurrentStatus = GameConstants .CstmrSts .Walking;		
	}
	/// <summary>
	/// DrinkingDone runs 5 seconds later through Invoke. The one-second wait only delays the end of
	/// the coroutine.
	/// </summary>
	IEnumerator OrderIsServed(){
		CurrentStatus = GameConstants .CstmrSts.Drinking ;
		
		PlayThisAnim  ("sitdrink") ;
		Invoke("DrinkingDone",5) ;

		yield return new WaitForSeconds(1) ;
	}
	public void DrinkingDone() {
		IsDrinksOver = true ; 
		CurrentStatus = GameConstants .CstmrSts.DrinkingDone ;
		// Child 2 of the table bobs forever and takes the price text as its name. The table is
		// tagged DineTable again so GuideMe can choose it.
		HOTween.To(this.transform.parent.GetChild(2), 0.3f, new TweenParms().Prop("localPosition", new Vector3(0,1.45f,0), false).Loops(-1,LoopType.Yoyo).Ease(EaseType.Linear));
		this.transform.parent .GetChild (2).name = this .CustPopup .Price .text ;
		this.transform.parent .tag = "DineTable" ;
		//Let it have animation
		this .StartCoroutine ("GoOut") ;
			
		if(GameConstants.IsTutorialOn == true){
			Gameplay.Ref.ManagerRef.PointerIcon.transform.parent =  Gameplay.Ref.ExtraGOs[3].transform.Find("TB_01(Clone)") ;
			Gameplay.Ref.ManagerRef.PointerIcon.transform.localPosition = new Vector3(-0.2f,1.39f,-2.39f) ;
			Gameplay.Ref.ManagerRef.PointerIcon.gameObject.layer = 0 ;
			Gameplay.Ref.ManagerRef.PointerIcon.transform.localScale = new Vector3(5,5,5) ;
			Gameplay.Ref.ManagerRef.PointerIcon.transform.localRotation = Quaternion.Euler(30,40,0) ;
			Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(true) ;
		}	
		// This must come after the table edits above, which reach the table through
		// transform.parent. It also lets GuideMe act on this customer again.
		this.transform.parent = Gameplay.Ref.ExtraGOs[3].transform ;		
	}
	void OnTriggerEnter(Collider coll){
		// doesnt work when duelling upon thesame table
		if(coll.gameObject .CompareTag ("DineTable") && TableToSit == coll.gameObject.name && CurrentStatus == GameConstants .CstmrSts .Walking )
		{			
			if(GameConstants.IsTutorialOn == true){				
				Gameplay.Ref.ManagerRef.ShowHidePopup(true) ;
			}
			// Seating needs the table chosen in GuideMe and Walking status, so passing other
			// tables has no effect.
			this.CurrentStatus = GameConstants .CstmrSts .WaitingForWaiter ;
			PathRef .canMove = false ;
			MyPopups[0].gameObject .SetActive(true) ;
			this .transform.parent = coll .transform ;
		
			PlayThisAnim("sitidle") ;						
			// Being seated gives 5, 8 or 12 XP.
			if(CustomerLevel == GameConstants.CstmrLvl.Normal){
				Gameplay.Ref.UpdateXPMeter(5) ;
			}else if(CustomerLevel == GameConstants.CstmrLvl.Important){
				Gameplay.Ref.UpdateXPMeter(8) ;			
			}else if(CustomerLevel == GameConstants.CstmrLvl.VIP){
				Gameplay.Ref.UpdateXPMeter(12) ;
			}
			// Status is already WaitingForWaiter here, so TargetReached only stops movement and
			// runs its dialog check.
			TargetReached();
			if(GameConstants.ManagerDialogIndex == 24){
				Gameplay.Ref.FocusOn("Table") ;
				Gameplay.Ref.ManagerRef.NextDialog() ;
			}			
			// The new tag stops other customers from choosing this table in GuideMe.
			coll.gameObject .tag = "TableOccupied" ;
			//Also reposition others
			LastPos = transform .position ;
			// Snaps onto the table's first child with local y forced to 0, after LastPos has saved
			// the walking position.
			transform .position = coll .transform .GetChild(0).position;
			transform .localPosition  = new Vector3(transform.localPosition .x ,0 ,transform .localPosition .z) ;			
			this .transform .localRotation = Quaternion.Euler(0,90,0) ;
			this.MyPopups[0].transform.rotation = Quaternion.Euler(40,40,0) ;
			// A relative tween, so the popup bobs 0.2 up and back forever.
			HOTween.To(this.MyPopups[0], 0.5f, new TweenParms().Prop("position", new Vector3(0,0.2f,0), true).Loops(-1,LoopType.Yoyo).Ease(EaseType.EaseInCubic)) ;
			//Notify that he can take order now ;
			Gameplay .Ref .PlayThisAudio (Gameplay .Ref .AudClips [3]);
		}
		//Destroy Invisible Walls
		else if(coll.gameObject .CompareTag ("Finish") ){			
			// Walls tagged Finish are hidden on contact.
			coll.gameObject .SetActive(false) ;
		}		
	}
	/// <summary>
	/// Stops path movement and then acts on whichever status brought the customer here.
	/// </summary>
	void TargetReached () {
		PathRef .canMove = false ;
		
		if(this.CurrentStatus == GameConstants .CstmrSts .WalkingToClub ||
			this.CurrentStatus == GameConstants .CstmrSts.WaitingOutsideClub){
			
			PlayThisAnim ("idlestand") ;
			// Only an arriving customer switches to WaitingOutsideClub, and one already waiting
			// stays as it is.
			if(this.CurrentStatus == GameConstants .CstmrSts .WalkingToClub ){
				CurrentStatus = GameConstants .CstmrSts.WaitingOutsideClub ;
			}
			
			// Cross-fades straight on from idlestand, so standwave is the clip that ends up
			// playing.
			PlayThisAnim ("standwave") ;
			this.transform .eulerAngles  =new Vector3(0,210,0) ;
			if(GameConstants.ManagerDialogIndex == 34){
				Gameplay.Ref.ManagerRef.PointerIcon.gameObject.SetActive(true) ;
			}			
			// The spotlight goes only to the customer at index 0 of NCChars[6].
			if(Gameplay.Ref.NCChars[6].Characters [0].name.Equals(this.name)){				
				Gameplay.Ref.CallSpotlight(this .transform) ;
			}
		}
		else if(this .CurrentStatus == GameConstants .CstmrSts .GoingForDance){			
			this .CurrentStatus = GameConstants .CstmrSts .Dancing ;			
			PathRef .canMove = false ;
			// First plays one of dance_0 to dance_3. The loop below may replace it with the clip
			// at position 19 to 24 in the Animation's order, and if there are fewer clips the
			// first choice stays.
			PlayThisAnim ("dance_" + Random.Range (0, 4));
			int DanceIndex = Random.Range (19, 25) ;
			int index = 0 ;
			
			if(CustomerLevel == GameConstants .CstmrLvl .Normal){
				Gameplay .Ref .UpdateXPMeter (5 );
			}
			else if(CustomerLevel == GameConstants .CstmrLvl .Important){
				Gameplay .Ref .UpdateXPMeter (8);
			}
			else if(CustomerLevel == GameConstants .CstmrLvl .VIP){
				Gameplay .Ref .UpdateXPMeter (12);
			}
			
		foreach(AnimationState clip  in CustomerAnim)
		{			
			if(index == DanceIndex){
				PlayThisAnim (clip.clip .name );
				break ;
			}
			else{
				index ++ ;
			}
		}		
		// The dance lasts 10 to 19 whole seconds.
		Invoke("DancingTimeOver" , Random .Range (10,20)) ;
		Gameplay .Ref .ManagerRef .NextDialog() ;
		}
		else if(this .CurrentStatus == GameConstants .CstmrSts .GoingOut)
		{			
			// A customer arriving while GoingOut is removed from NCChars[0] and destroyed.
			Gameplay .Ref .NCChars[0].Characters .Remove (this .gameObject) ;
			Destroy (this .gameObject) ;
		}
		if(GameConstants.ManagerDialogIndex == 22){
			Gameplay.Ref.ManagerRef.NextDialog() ;
			Gameplay.Ref.ExtraGOs[4].SetActive(true) ;
			Gameplay.Ref.ExtraGOs[4].transform.position = new Vector3(this.transform.position.x,Gameplay.Ref.ExtraGOs[4].transform.position.y,this.transform.position.z) ;
		}
	}
	
	#region This gets called after animation tweening finishes
	void PlayThisAnim(string animName ) {
		
  		      // CrossFade blends from the current clip, so successive calls leave the last named
  		      // clip playing.
  		      CustomerAnim . CrossFade (animName) ;

	}
	public void DancingTimeOver(){
		CurrentStatus = GameConstants .CstmrSts .IdleWaiting ;
		// Frees one place on the dance floor.
		GameConstants .NoOfCustDanceFloor -- ;
		// Sets y to 0 for any DanceFloorPosition whose x and z match the current target. GuideMe
		// treats y above 900 as a dance trip.
		for(int i = 0 ; i < GameConstants .DanceFloorPosition .Length ; i++){
			if(GameConstants .DanceFloorPosition [i].x == PathRef .target .x && GameConstants .DanceFloorPosition [i].z == PathRef .target .z)
				GameConstants .DanceFloorPosition [i] = new Vector3 (PathRef .target .x , 0 , PathRef .target .z) ;
		}
		PlayThisAnim  ("idlestand") ;
	}
	
	IEnumerator GoOut () {
		
		// Shows the table's child 2, the marker set bobbing in DrinkingDone.
		this.transform.parent .GetChild(2).gameObject .SetActive(true) ;
		
		yield return new WaitForSeconds (0.3f) ;			
		if(LastPos .x != -100){
			transform .position = LastPos ;
			LastPos = new Vector3(-100,-100,-100) ;
			
		}
		this .PathRef .canMove = true ;
		// Fixed exit point. Reaching it while GoingOut leads TargetReached to destroy the
		// customer.
		this .PathRef .target = new Vector3(-16,0,-5) ;
		if(GameConstants.ManagerDialogIndex == 27 || GameConstants.ManagerDialogIndex == 28){
			SocialPosts.SocialPostRef.SetCustomerPost(Gameplay.Ref.NCChars[0].Characters[0],"Female","Happy","Normal","Customer_Drink_Post") ;
		}
		PathRef .SearchPath () ;		
		PlayThisAnim ("walk_1") ;		
		// Set after the path request, so the next arrival counts as leaving.
		CurrentStatus = GameConstants .CstmrSts .GoingOut;
	}
	
	void LeaveMoney(Transform Object) {
		
		// Moves the shared ExtraGOs[12] object one unit above the given transform and bobs it 0.5
		// higher and back forever.
		Gameplay .Ref .ExtraGOs [12].transform.parent = Object ;		
		Gameplay .Ref .ExtraGOs [12].transform.localPosition = new Vector3(0,1,0);
		Gameplay .Ref .ExtraGOs [12].transform.rotation = Quaternion.Euler(new Vector3(30,40,0)) ;
		
		HOTween.To(Gameplay .Ref .ExtraGOs [12].transform, 0.2f, new TweenParms().Prop("localPosition", new Vector3(0,1.5f,0), false).Loops(-1,LoopType.Yoyo));
	}
	#endregion

}
