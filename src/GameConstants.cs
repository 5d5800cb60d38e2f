/*
 * Saves and loads the game's progress through Unity's PlayerPrefs. The saved values cover
 * currencies, XP, tutorial and sound flags, unlock counters for club items and staff, per-order
 * and per-ingredient state, social-post data and customer personality text. The class also holds
 * fixed tables (name pools, XP targets, dance-floor and outside positions, per-level dancing
 * limits) and enums for customer and waiter states. Each write calls PlayerPrefs.Save at once, so
 * every assignment is flushed to disk. Each read falls back to PlayerPrefs defaults, so a key
 * never written reads as 0, false or an empty string.
 */
using UnityEngine;

/// <summary>
/// Derives from ScriptableObject, but every member is static, so callers read and write saved
/// values without any instance.
/// </summary>
public class GameConstants : ScriptableObject {

	/// <summary>
	/// DeleteAll removes every PlayerPrefs key, including the ones built from ingredient or
	/// customer names. Afterwards every getter here returns 0, false or an empty string. Save makes
	/// the wipe persistent.
	/// </summary>
	public static void DeleteData(){
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Pool of regular customer names. If an entry is passed as CustName to the personality
	/// accessors below, it becomes part of a key, so renaming an entry leaves its old saved data
	/// unreachable.
	/// </summary>
	public static string[] CustomerNames = {"David Williams", "Jennifer Cruz", "Linda Moore", "Mary Lopez", "Nancy Hughes", "William Rodriguez", "Anthony Jackson", "Brian Harris", "George Martin", "Jessica Foster", "Karen Price", "Laura Wood",	"Ruth Reyes", "Sherley Bennett", "Tony Moore"
	};
	/// <summary>
	/// Separate name pool for VIP customers, kept apart from the regular pool above.
	/// </summary>
	public static string[] VIPCustomerNames = { "Amanda Murray", "Amy Ellis", "Angela Jordan", "Jason Clark", "Kevin White", "Martha Gibson", "Pamela Cole", "Paul Wilson" };

	/// <summary>
	/// Reads 0 on a fresh save because GetInt defaults to 0 for a missing key.
	/// </summary>
	public static int VIPUnlockIndex{
		set{
			PlayerPrefs.SetInt ("VIP_UNLOCK_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{
			return PlayerPrefs.GetInt ("VIP_UNLOCK_INDEX");
		}
	}
	public static int[,] VIPRequirements = {
	};

	/// <summary>
	/// Stored as a plain int; the caller decides how it maps into the name pools.
	/// </summary>
	public static int NextCustomerIndex{
		set{
			PlayerPrefs.SetInt ("NEXT_CUSTOMER_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{
			return PlayerPrefs.GetInt ("NEXT_CUSTOMER_INDEX");
		}
	}
	/// <summary>
	/// Stored as 1 or 0 and read as true only when the stored value is exactly 1. An unset key
	/// reads 0, so the tutorial counts as off on a fresh install until something writes true.
	/// </summary>
	public static bool IsTutorialOn{
		set{
			PlayerPrefs.SetInt ("IS_TUTORIAL_ON", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("IS_TUTORIAL_ON") == 1;
		}
	}

	/// <summary>
	/// Same 1/0 encoding as IsTutorialOn; reads false until explicitly set.
	/// </summary>
	public static bool IsStartAnimShown{
		set{
			PlayerPrefs.SetInt ("IS_START_ANIM_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("IS_START_ANIM_SHOWN") == 1;
		}
	}

	/// <summary>
	/// Same 1/0 encoding, so sound reads as disabled on a fresh install until something writes
	/// true.
	/// </summary>
	public static bool IsSoundEnabled{
		set{
			PlayerPrefs.SetInt ("IS_SOUND_ENABLED", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("IS_SOUND_ENABLED") == 1;
		}
	}
	/// <summary>
	/// A counter needs a get followed by a set. Each set triggers its own disk save.
	/// </summary>
	public static int GameStartCount{
		set{
			PlayerPrefs.SetInt ("GAME_START_COUNT", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("GAME_START_COUNT");
		}
	}

	/// <summary>
	/// Stored without clamping, so a negative total is saved exactly as given.
	/// </summary>
	public static int TotalCoins{
		set{
			PlayerPrefs.SetInt ("TOTAL_COINS", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TOTAL_COINS");
		}
	}

	/// <summary>
	/// Independent of TotalCoins under its own key, and also unclamped.
	/// </summary>
	public static int TotalCash{
		set{
			PlayerPrefs.SetInt ("TOTAL_CASH", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TOTAL_CASH");
		}
	}

	public static int CurrentDialogStage{
		set{
			PlayerPrefs.SetInt ("CURRENT_DIALOG_STAGE", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CURRENT_DIALOG_STAGE");
		}
	}

	/// <summary>
	/// Per-customer data uses its own index keys; this property only remembers which one is
	/// current.
	/// </summary>
	public static int CurrentCustomerIndex{
		set{
			PlayerPrefs.SetInt ("CURRENT_CUSTOMER_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CURRENT_CUSTOMER_INDEX");
		}
	}
	public static int CurrentCookingDishIndex{
		set{
			PlayerPrefs.SetInt ("CURRENT_COOKING_DISH_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CURRENT_COOKING_DISH_INDEX");
		}
	}

	/// <summary>
	/// Reads 0 until written, so capacity must be initialised before it is used as a limit.
	/// </summary>
	public static int TotalStorageCapacity{
		set{
			PlayerPrefs.SetInt ("TOTAL_STORAGE_CAPACITY", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TOTAL_STORAGE_CAPACITY");
		}
	}
	/// <summary>
	/// Level and XP live under separate keys, so the caller must update both to keep them
	/// consistent.
	/// </summary>
	public static int CurrentXPLevel{
		set{
			PlayerPrefs.SetInt ("CURRENT_XP_LEVEL", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CURRENT_XP_LEVEL");
		}
	}
	public static int CurrentXP{
		set{
			PlayerPrefs.SetInt ("CURRENT_XP", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CURRENT_XP");
		}
	}

	/// <summary>
	/// Twelve targets at indices 0–11. If this table is indexed by CurrentXPLevel, any level from
	/// 12 upward throws IndexOutOfRangeException.
	/// </summary>
	public static int[] TargetXPLevel = {12,20,30,30,40,50,50,100,175,220,280,350
	};




	/// <summary>
	/// Returns an empty string when no language has been saved.
	/// </summary>
	public static string CurrentLang{
		set{
			PlayerPrefs.SetString ("CURRENT_LANGUAGE", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetString ("CURRENT_LANGUAGE");
		}
	}
	/// <summary>
	/// The key is "ORDER_" plus the index, so OrderIndex 3 uses "ORDER_3". The list is stored as
	/// one string, and the caller owns its format.
	/// </summary>
	public static void SetOrder(int OrderIndex,string lst){
		PlayerPrefs.SetString ("ORDER_" + OrderIndex, lst);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Returns an empty string for a slot never set or already cleared by ResetOrder.
	/// </summary>
	public static string GetOrder(int OrderIndex){
		return PlayerPrefs.GetString ("ORDER_" + OrderIndex);
	}
	/// <summary>
	/// The timer is set to -1 rather than deleted, so GetOrderCookingTimer then returns -1 and a
	/// cleared slot reads differently from a never-used one (0). The customer name, completion flag
	/// and order-count keys for the slot are left as they are.
	/// </summary>
	public static void ResetOrder(int OrderIndex){
		SetOrderCookingTimer (OrderIndex, -1);
		PlayerPrefs.DeleteKey ("ORDER_" + OrderIndex);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Shares the order index with the ORDER_ and timer keys, so one index ties an order to its
	/// customer.
	/// </summary>
	public static void SetCustomerNameForOrder(int OrderIndex,string CustomerName){
		PlayerPrefs.SetString ("CUSTOMER_NAME_" + OrderIndex, CustomerName);
		PlayerPrefs.Save ();
	}
	public static string GetCustomerNameForOrder(int OrderIndex){
		return PlayerPrefs.GetString ("CUSTOMER_NAME_" + OrderIndex);
	}
	/// <summary>
	/// The ingredient name itself is the key, with no prefix. An ingredient name must therefore not
	/// match any other key used here, or the two values share storage.
	/// </summary>
	public static void SetIngredientsQuantity(string IngredientName,int quantity){
		PlayerPrefs.SetInt (IngredientName, quantity);
		PlayerPrefs.Save ();
	}
	public static int GetIngredientsQuantity(string IngredientName){
		return PlayerPrefs.GetInt (IngredientName);
	}
	/// <summary>
	/// The key is just the decimal index, so OrderIndex 2 writes key "2".
	/// </summary>
	public static void SetCustomerTotalOrder(int OrderIndex,int OrderLength){
		PlayerPrefs.SetInt (OrderIndex.ToString(), OrderLength);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Takes a string, so it finds the value only when given the same text SetCustomerTotalOrder
	/// produced, e.g. "2", not "02" or "ORDER_2".
	/// </summary>
	public static int GetCustomerOrderCount(string OrderIndex){
		return PlayerPrefs.GetInt(OrderIndex);
	}

	/**********************************************Order Cooking Timer*********************************/
	public static void SetOrderCookingTimer(int OrderNo,int seconds){
		// Seconds remaining per order number. ResetOrder writes -1 here, and a never-used order
		// reads 0.
		PlayerPrefs.SetInt ("Remaining_Time_Of_" + OrderNo, seconds);
		PlayerPrefs.Save ();
	}
	public static int GetOrderCookingTimer(int OrderNo){
		return PlayerPrefs.GetInt ("Remaining_Time_Of_" + OrderNo);
	}


	/// <summary>
	/// The refill timer key adds a prefix to the ingredient name, so it never collides with the
	/// unprefixed quantity key for the same ingredient.
	/// </summary>
	public static void SetIngredientRefillTimer(string IngredientName,int seconds){
		PlayerPrefs.SetInt ("Remaining_Refill_Time_Of_" + IngredientName, seconds);
		PlayerPrefs.Save ();
	}
	public static int GetIngredientRefillTimer(string IngredientName){
		return PlayerPrefs.GetInt ("Remaining_Refill_Time_Of_" + IngredientName);
	}
	/**********************************************Order Completion***************************************************/
	public static bool IsOrderComplete(int OrderNo){
		// True only for a stored 1, so unset or cleared orders read as incomplete.
		return PlayerPrefs.GetInt ("ORDER_COMPLETE_" + OrderNo) == 1 ;
	}
	public static void SetOrderComplete(int OrderNo,bool status){
		PlayerPrefs.SetInt ("ORDER_COMPLETE_" + OrderNo, status ? 1 : 0);
		PlayerPrefs.Save ();
	}
	/*********************************************Manager Dialog Index*********************************************************/
	public static int ManagerDialogIndex{
		// A plain int index; reads 0 before the first write.
		set{
			PlayerPrefs.SetInt ("MANAGER_DIALOG_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("MANAGER_DIALOG_INDEX");
		}
	}
	/********************************************ClubName**************************************/
	public static string ClubName{
		// Returns an empty string until a name is saved.
		set{
			PlayerPrefs.SetString ("CLUB_NAME", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetString("CLUB_NAME");
		}
	}





	/// <summary>
	/// This and each unlock property below store one int under its own key. All read 0 until
	/// written, so a fresh save starts every item track at index 0.
	/// </summary>
	public static int DrinkUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DRINK_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DRINK_UNLOCKED_INDEX");
		}
	}


	public static int TB_ChairUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("TB_CHAIR_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TB_CHAIR_UNLOCKED_INDEX");
		}
	}
	public static int RoomUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("ROOM_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("ROOM_UNLOCKED_INDEX");
		}
	}
	public static int BarcounterUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("BARCOUNTER_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("BARCOUNTER_UNLOCKED_INDEX");
		}
	}
	/// <summary>
	/// The key is mixed case ("GamingMachine_..."). PlayerPrefs keys are case-sensitive, so
	/// existing saves are only found with this exact spelling.
	/// </summary>
	public static int GamingMachineUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("GamingMachine_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("GamingMachine_UNLOCKED_INDEX");
		}
	}
	public static int DJSetUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DJSET_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DJSET_UNLOCKED_INDEX");
		}
	}
	/// <summary>
	/// Also a mixed-case key that must keep its exact spelling to match saved data.
	/// </summary>
	public static int DJSpeakersUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DJSpeakers_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DJSpeakers_UNLOCKED_INDEX");
		}
	}
	public static int StreamingSofaUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("STREAMING_SOFA_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("STREAMING_SOFA_UNLOCKED_INDEX");
		}
	}
	public static int StreamingTVUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("STREAMING_TV_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("STREAMING_TV_UNLOCKED_INDEX");
		}
	}
	public static int PrivateStageUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("PRIVATE_STAGE_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("PRIVATE_STAGE_UNLOCKED_INDEX");
		}
	}
	public static int VIPFountainUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("VIP_FOUNTAIN_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("VIP_FOUNTAIN_UNLOCKED_INDEX");
		}
	}
	public static int VIPStripFloorUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("VIP_STRIP_FLOOR_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("VIP_STRIP_FLOOR_UNLOCKED_INDEX");
		}
	}
	public static int PrivateBigTableUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("PRIVATE_BIGTABLE_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("PRIVATE_BIGTABLE_UNLOCKED_INDEX");
		}
	}
	public static int VIPSofaUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("VIP_SOFA_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("VIP_SOFA_UNLOCKED_INDEX");
		}
	}
	public static int DecorativeUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DECORATIVE_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DECORATIVE_UNLOCKED_INDEX");
		}
	}
	public static int WaiterUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("WAITER_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("WAITER_UNLOCKED_INDEX");
		}
	}
	public static int DJUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DJ_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DJ_UNLOCKED_INDEX");
		}
	}
	public static int OrderCapacityUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("ORDER_CAPACITY_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("ORDER_CAPACITY_UNLOCKED_INDEX");
		}
	}
	public static int BartenderUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("BARTENDER_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("BARTENDER_UNLOCKED_INDEX");
		}
	}
	public static int DancerUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("DANCER_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("DANCER_UNLOCKED_INDEX");
		}
	}
	public static int BouncerUnlockedIndex{
		set{
			PlayerPrefs.SetInt ("BOUNCER_UNLOCKED_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("BOUNCER_UNLOCKED_INDEX");
		}
	}
	/// <summary>
	/// Nine fixed ground-level points (y = 0) at indices 0–8; a caller indexing by dancer count
	/// gets an exception past index 8.
	/// </summary>
	public static Vector3[] DanceFloorPosition = {
		new Vector3(-4.5f,0,7.75f),
		new Vector3(-3.72f,0,5.13f),
		new Vector3(-2.52f,0,2.37f),
		new Vector3(-1f,0,5.2f),
		new Vector3(-0.15f,0,7.26f),
		new Vector3(-0.98f,0,1.81f),
		new Vector3(-2.61f,0,3.08f),
		new Vector3(-1.41f,0,7.68f),
		new Vector3(-1.77f,0,1.74f)
	};

	public static int[] ObjectUnlockIndex = {};


	/// <summary>
	/// Nine ground-level points with x from about -13 to -16.65 and z falling from 7.02 to -0.99,
	/// also indexed 0–8.
	/// </summary>
	public static Vector3[] PositionOutsideNC = {
		new Vector3(-13.02f,0,7.02f),
		new Vector3(-14.72f,0,7.02f),
		new Vector3(-16f,0,5.85f),
		new Vector3(-16.52f,0,4.54f),
		new Vector3(-16.55f,0,3.46f),
		new Vector3(-16.52f,0,2.39f),
		new Vector3(-16.4f,0,1.23f),
		new Vector3(-16.65f,0,0.18f),
		new Vector3(-16.43f,0,-0.99f)
	};
	/// <summary>
	/// Fifty entries at indices 0–49. Levels rise by one every five indices up to 8, then indices
	/// 40–49 all give 9. For example, index 12 falls in the 10–14 block and gives 3.
	/// </summary>
	public static int[] LevelwiseDancingCustLimit = {
		1,1,1,1,1,
		2,2,2,2,2,
		3,3,3,3,3,
		4,4,4,4,4,
		5,5,5,5,5,
		6,6,6,6,6,
		7,7,7,7,7,
		8,8,8,8,8,
		9,9,9,9,9,9,9,9,9,9,
	};
	/// <summary>
	/// No bounds check, so a LevelNo below 0 or above 49 throws IndexOutOfRangeException.
	/// </summary>
	public static int GetDanceCustLimit(int LevelNo){
		return LevelwiseDancingCustLimit[LevelNo];
	}
	/// <summary>
	/// Persisted count with no link to the per-level limit above; comparing the two is left to
	/// callers.
	/// </summary>
	public static int NoOfCustDanceFloor{
		set{
			PlayerPrefs.SetInt ("NO_OF_CUST_DANCE_FLOOR", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("NO_OF_CUST_DANCE_FLOOR");
		}
	}

	/// <summary>
	/// Explicit values 0, 1, 2. If these are stored or compared as ints, reordering members changes
	/// their meaning.
	/// </summary>
	public enum CstmrLvl
	{
		Normal = 0,
		Important,
		VIP,
	}
	/// <summary>
	/// Members run 0 through 11 in declaration order. Inserting a member shifts every later value,
	/// which matters wherever the numeric value is kept.
	/// </summary>
	public enum CstmrSts
	{
		WalkingToClub  = 0,
		WaitingOutsideClub,
		IdleWaiting,
		Walking,
		ReadyToMove,
		WaitingForWaiter,
		WaitingForOrder,
		GoingForDance,
		Dancing,
		GoingOut,
		Drinking,
		DrinkingDone
	}
	/// <summary>
	/// Waiter states numbered 0–4 in declaration order.
	/// </summary>
	public enum WtrSts
	{ 
		Idle = 0, 
		WalkingForOrder, 
		WalkingAfterOrder, 
		WalkingToOrdersTable,
		WalkingWithOrder 
	}
	/// <summary>
	/// Unclamped int; callers that decrement it can drive it below zero.
	/// </summary>
	public static int TotalPendingOrder{
		set{
			PlayerPrefs.SetInt ("TOTAL_PENDING_ORDER", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TOTAL_PENDING_ORDER");
		}
	}
	/***************************************for social ***/
	public static int TotalPendingPosts{
		// Unclamped count of pending posts; reads 0 on a fresh save.
		set{
			PlayerPrefs.SetInt ("TOTAL_PENDING_POSTS", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("TOTAL_PENDING_POSTS");
		}
	}
	public static int SocialFollowers{
		set{
			PlayerPrefs.SetInt ("SOCIAL_FOLLOWERS", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("SOCIAL_FOLLOWERS");
		}
	}
	/// <summary>
	/// The customer and player post indices are separate counters, so the two post sequences
	/// advance independently.
	/// </summary>
	public static int CustomerPostIndex{
		set{
			PlayerPrefs.SetInt ("CUSTOMER_POST_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("CUSTOMER_POST_INDEX");
		}
	}
	public static int PlayerPostIndex{
		set{
			PlayerPrefs.SetInt ("PLAYER_POST_INDEX", value);
			PlayerPrefs.Save ();
		}
		get{ 
			return PlayerPrefs.GetInt ("PLAYER_POST_INDEX");
		}
	}
	/// <summary>
	/// A customer post is the group of keys that share one CustomerNo across the text, name,
	/// picture, screenshot, likes, comment count, mood, importance, gender and time accessors.
	/// Writing one field does not touch the others.
	/// </summary>
	public static string GetCustPost(int CustomerNo){
		return PlayerPrefs.GetString ("CUSTOMER_POST_" + CustomerNo);
	}
	public static void SetCustPost(int CustomerNo,string PostText){
		PlayerPrefs.SetString ("CUSTOMER_POST_" + CustomerNo, PostText);
		PlayerPrefs.Save ();
	}
	public static string GetPostingCustName(int CustomerNo){
		return PlayerPrefs.GetString ("POSTING_CUSTOMER_NAME_" + CustomerNo);
	}
	public static void SetPostingCustName(int CustomerNo,string CustName){
		PlayerPrefs.SetString ("POSTING_CUSTOMER_NAME_" + CustomerNo, CustName);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Holds a picture name string; the image itself is not stored here.
	/// </summary>
	public static string GetCustProPic(int CustomerNo){
		return PlayerPrefs.GetString ("CUSTOMER_PIC_NAME_" + CustomerNo);
	}
	public static void SetCustProPic(int CustomerNo,string CustPicName){
		PlayerPrefs.SetString ("CUSTOMER_PIC_NAME_" + CustomerNo, CustPicName);
		PlayerPrefs.Save ();
	}
	public static string GetCustPostScreenshot(int CustomerNo){
		return PlayerPrefs.GetString ("CUSTOMER_POST_SCREENSHOT_" + CustomerNo);
	}
	public static void SetCustPostScreenshot(int CustomerNo,string CustPostScreenshotName){
		PlayerPrefs.SetString ("CUSTOMER_POST_SCREENSHOT_" + CustomerNo, CustPostScreenshotName);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Likes and comment count are plain ints with no range check.
	/// </summary>
	public static int GetCustPostLikes(int CustomerNo){
		return PlayerPrefs.GetInt ("CUSTOMER_POST_LIKES_" + CustomerNo);
	}
	public static void SetCustPostLikes(int CustomerNo,int CustPostLikes){
		PlayerPrefs.SetInt ("CUSTOMER_POST_LIKES_" + CustomerNo, CustPostLikes);
		PlayerPrefs.Save ();
	}
	public static int GetCustPostCommentsNo(int CustomerNo){
		return PlayerPrefs.GetInt ("CUSTOMER_POST_COMMENTS_NO_" + CustomerNo);
	}
	public static void SetCustPostCommentsNo(int CustomerNo,int CustPostCommentsNo){
		PlayerPrefs.SetInt ("CUSTOMER_POST_COMMENTS_NO_" + CustomerNo, CustPostCommentsNo);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// A player post is the picture, text and time keys that share one PlayerPostId.
	/// </summary>
	public static string GetPlayerPostPic(int PlayerPostId){
		return PlayerPrefs.GetString ("PLAYER_POST_PIC_" + PlayerPostId);
	}
	public static void SetPlayerPostPic(int PlayerPostId,string PlayerPostPic){
		PlayerPrefs.SetString ("PLAYER_POST_PIC_" + PlayerPostId, PlayerPostPic);
		PlayerPrefs.Save ();
	}
	public static string GetPlayerPost(int PlayerPostId){
		return PlayerPrefs.GetString ("PLAYER_POST_" + PlayerPostId);
	}
	public static void SetPlayerPost(int PlayerPostId,string PostText){
		PlayerPrefs.SetString ("PLAYER_POST_" + PlayerPostId, PostText);
		PlayerPrefs.Save ();
	}


	/// <summary>
	/// Stored as an int whose units are set by the caller.
	/// </summary>
	public static int GetPlayerPostTime(int PlayerPostId){
		return PlayerPrefs.GetInt ("PLAYER_POST_TIME_" + PlayerPostId);
	}
	public static void SetPlayerPostTime(int PlayerPostId,int PlayerPostTime){
		PlayerPrefs.SetInt ("PLAYER_POST_TIME_" + PlayerPostId, PlayerPostTime);
		PlayerPrefs.Save ();
	}
	/*****************Customer Personality****************/
	public static void SetCustWork(string CustName,string CustWork){
		// The key is the customer name plus a suffix, e.g. "<name>_WORK". The same name must be
		// used for set and get, and two customers with one name share data.
		PlayerPrefs.SetString ( CustName+ "_WORK", CustWork);
		PlayerPrefs.Save ();
	}
	public static string GetCustWork(string CustName){
		return PlayerPrefs.GetString ( CustName+ "_WORK");
	}
	public static void SetCustLikes(string CustName,string CustLikes){
		PlayerPrefs.SetString ( CustName + "_LIKES", CustLikes);
		PlayerPrefs.Save ();
	}
	public static string GetCustLikes(string CustName){
		return PlayerPrefs.GetString ( CustName + "_LIKES");
	}
	public static void SetCustDislikes(string CustName,string CustDislikes){
		PlayerPrefs.SetString ( CustName + "_DISLIKES", CustDislikes);
		PlayerPrefs.Save ();
	}
	public static string GetCustDislikes(string CustName){
		return PlayerPrefs.GetString ( CustName + "_DISLIKES");
	}
	/// <summary>
	/// Mood picture and mood text use separate suffixed keys, so they can be updated independently.
	/// </summary>
	public static void SetCustMoodPic(string CustName,string CustMoodPic){
		PlayerPrefs.SetString ( CustName + "_MOOD_PIC", CustMoodPic);
		PlayerPrefs.Save ();
	}
	public static string GetCustMoodPic(string CustName){
		return PlayerPrefs.GetString ( CustName + "_MOOD_PIC");
	}
	public static void SetCustMoodText(string CustName,string CustMoodText){
		PlayerPrefs.SetString ( CustName + "_MOOD_TEXT", CustMoodText);
		PlayerPrefs.Save ();
	}
	public static string GetCustMoodText(string CustName){
		return PlayerPrefs.GetString ( CustName + "_MOOD_TEXT");
	}

	/***************************** Get Set for post ****/
	public static string GetCustPostMood(int CustomerNo){
		// Per-post mood, importance and gender are free-form strings; empty when unset.
		return PlayerPrefs.GetString ( "CUSTOMER_POST_MOOD_"+ CustomerNo);
	}
	public static void SetCustPostMood(int CustomerNo,string CustPostMood){
		PlayerPrefs.SetString ( "CUSTOMER_POST_MOOD_" + CustomerNo, CustPostMood);
		PlayerPrefs.Save ();
	}
	public static string GetCustPostImportance(int CustomerNo){
		return PlayerPrefs.GetString ( "CUSTOMER_POST_IMPORTANCE_"+ CustomerNo);
	}
	public static void SetCustPostImportance(int CustomerNo,string CustPostImp){
		PlayerPrefs.SetString ( "CUSTOMER_POST_IMPORTANCE_" + CustomerNo, CustPostImp);
		PlayerPrefs.Save ();
	}
	public static string GetCustPostGender(int CustomerNo){
		return PlayerPrefs.GetString ( "CUSTOMER_POST_GENDER_"+ CustomerNo);
	}
	public static void SetCustPostGender(int CustomerNo,string CustPostGender){
		PlayerPrefs.SetString ( "CUSTOMER_POST_GENDER_" + CustomerNo, CustPostGender);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// The post time is an int with caller-defined units, read as 0 when the post was never timed.
	/// </summary>
	public static int GetCustPostTime(int CustomerNo){
		return PlayerPrefs.GetInt ("CUSTOMER_POST_TIME_" + CustomerNo);
	}
	public static void SetCustPostTime(int CustomerNo,int CustPostTime){
		PlayerPrefs.SetInt ("CUSTOMER_POST_TIME_" + CustomerNo, CustPostTime);
		PlayerPrefs.Save ();
	}





}
