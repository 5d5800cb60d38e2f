// Stand-in for the A* Pathfinding AIPath and Seeker: no graph; the agent heads straight for its
// target at its speed while canMove, and calls OnTargetReached on first coming within its end
// distance.
using UnityEngine;
using Pathfinding.RVO;

namespace Pathfinding
{
	public class Seeker : MonoBehaviour { }

	public class AIPath : MonoBehaviour
	{
		public Vector3 target;
		public bool canMove = true;
		public float speed = 3;
		public float turningSpeed = 5;
		public float endReachedDistance = 0.2f;

		protected Transform tr;
		protected CharacterController controller;
		protected RVOController rvoController;
		protected Vector3 targetDirection;
		protected bool targetReached;

		protected virtual void Awake ()
		{
			tr = transform;
		}

		protected virtual void Start ()
		{
			tr = transform;
			controller = GetComponent<CharacterController> ();
			rvoController = GetComponent<RVOController> ();
		}

		/// <summary>Starts the approach to the current target afresh.</summary>
		public virtual void SearchPath ()
		{
			targetReached = false;
		}

		public virtual void OnTargetReached ()
		{
			SendMessage ("TargetReached");
		}

		public virtual Vector3 GetFeetPosition ()
		{
			return tr.position;
		}

		/// <summary>The velocity toward the target; zero once within the end distance.</summary>
		protected Vector3 CalculateVelocity (Vector3 currentPosition)
		{
			Vector3 dir = target - currentPosition;
			dir.y = 0;
			targetDirection = dir;
			float distance = dir.magnitude;
			if (distance <= endReachedDistance) {
				if (!targetReached) {
					targetReached = true;
					OnTargetReached ();
				}
				return Vector3.zero;
			}
			float step = speed * Time.deltaTime;
			return dir.normalized * (step > distance && Time.deltaTime > 0 ? distance / Time.deltaTime : speed);
		}

		/// <summary>Turns about the y axis to face the direction.</summary>
		protected void RotateTowards (Vector3 dir)
		{
			if (dir.x * dir.x + dir.z * dir.z < 1e-6f)
				return;
			float yaw = (float)(System.Math.Atan2 (dir.x, dir.z) * 180 / System.Math.PI);
			tr.rotation = Quaternion.Euler (0, yaw, 0);
		}

		protected virtual void Update ()
		{
			if (!canMove)
				return;
			Vector3 velocity = CalculateVelocity (GetFeetPosition ());
			RotateTowards (targetDirection);
			if (controller != null)
				controller.SimpleMove (velocity);
			else
				tr.position = tr.position + velocity * Time.deltaTime;
		}
	}
}

namespace Pathfinding.RVO
{
	public class RVOController : MonoBehaviour
	{
		public Vector3 velocity { get; private set; }
		public void Move (Vector3 vel) { velocity = vel; transform.position = transform.position + vel * Time.deltaTime; }
	}
}
