/*
 * Moves a waiter with AIPath and reacts on arrival according to CurrentStatus: trigger contact
 * with the assigned table either hands over an order request or serves the carried plate, after
 * which the waiter heads back toward fixed points. A WaiterStop trigger halts it, sets it Idle and
 * turns it to face 270 degrees.
 */
using UnityEngine;
using Pathfinding;

public class Waiter : MonoBehaviour {

	public Animation WaiterAnim;
	private Vector3 StartPosition;
	/// <summary>
	/// Holds a GameObject name; arrival is detected by comparing collider names with it, not object
	/// references.
	/// </summary>
	string AssignedTable=string.Empty;
	public GameConstants.WtrSts CurrentStatus;
	public GameObject ServePlate;
	private GameObject CustomerToServe;
	public AIPath PathRef;
	// Use this for initialization
	void Start () {
		WaiterAnim = GetComponent<Animation>();
		StartPosition = transform.position;
		PathRef.canMove = false;
		WaiterAnim.Play("idle");
		CurrentStatus = GameConstants.WtrSts.Idle;
		WaiterAnim["walk"].speed = 1.5f;
		WaiterAnim["orderwalk"].speed = 1.5f;
		PathRef.target = Vector3.zero;
	}
	
	/// <summary>
	/// Only sets the destination and starts walking; CurrentStatus stays as the caller set it, and
	/// that status decides what OnTriggerEnter does on arrival.
	/// </summary>
	public void SendMeTo(GameObject go)
	{
		PathRef.target = go.transform.position;
		PathRef.SearchPath ();
		AssignedTable = go.name;
		PathRef.canMove = true;
		WaiterAnim.Play("walk");
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.name == AssignedTable) {
			if (CurrentStatus == GameConstants.WtrSts.WalkingForOrder) {
				WaiterAnim.CrossFade ("idle");
				coll.gameObject.BroadcastMessage ("GiveOrder", SendMessageOptions.DontRequireReceiver);//set down the order for the table
				PathRef.canMove = false;
				PathRef.OnTargetReached ();
			} else if (CurrentStatus == GameConstants.WtrSts.WalkingWithOrder) {
				PathRef.canMove = false;
				WaiterAnim.CrossFade ("idle");
				ServePlate.SetActive (false);
				Invoke ("ServeAndGoBack", 0.5f);
				PathRef.OnTargetReached ();
			}
		}
		if(coll.gameObject.CompareTag("WaiterStop"))
		{
			PathRef.canMove = false;
			WaiterAnim.CrossFade ("idle");
			CurrentStatus = GameConstants.WtrSts.Idle;
			Invoke ("turnback", 0.3f);
		}
	}

	void WalkAfterTakingOrder()
	{
		CurrentStatus = GameConstants.WtrSts.WalkingAfterOrder;
		PathRef.target = new Vector3 (5f, 0.38f, 15f);
		PathRef.SearchPath();
		PathRef.canMove = true;
		WaiterAnim.Play("walk");
	}

	void ServeOrderToCustomer(GameObject go)
	{
		CustomerToServe = go;
		PathRef.canMove = true;
		// The customer's parent is used as the table, so its name becomes AssignedTable for the
		// arrival check.
		PathRef.target = CustomerToServe.transform.parent.position;
		AssignedTable = CustomerToServe.transform.parent.name;
		WaiterAnim.CrossFade("orderwalk");
		PathRef.SearchPath ();
		CurrentStatus = GameConstants.WtrSts.WalkingWithOrder;
		ServePlate.SetActive (true);
	}

	/// <summary>
	/// Runs 0.5s after arriving with a plate and relies on CustomerToServe set by
	/// ServeOrderToCustomer.
	/// </summary>
	void  ServeAndGoBack()
	{
		CustomerToServe.SendMessage("OrderIsServed");
		PathRef.target = new Vector3 (7.4f, 0.38f, 11f);
		PathRef.SearchPath ();
		PathRef.canMove = true;
		CurrentStatus = GameConstants.WtrSts.WalkingAfterOrder; //next target is going down the stairs
		WaiterAnim.Play("walk");
		PathRef.canMove = true;
	}

	void PlayThisAnim(string animName)
	{
		WaiterAnim.CrossFade (animName);
	}

	void TargetReached () {
		PathRef.canMove = false;
		WaiterAnim.CrossFade ("idle");
		CurrentStatus = GameConstants.WtrSts.Idle;
		Invoke ("turnback", 0.3f);
	}

	void turnback()
	{
		transform.eulerAngles = new Vector3 (0, 270, 0);
	}
}
