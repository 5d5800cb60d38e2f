using System;
using Pathfinding;
using UnityEngine;
using System.Collections;
using Holoville.HOTween ;
using UnityEngine.SceneManagement;

namespace Pathfinding {
	
	[RequireComponent(typeof(Seeker))]
	[HelpURL("http://arongranberg.com/astar/docs/class_pathfinding_1_1_mine_bot_a_i.php")]
	public class AnimCamPath : AIPath {
		
		private GameObject	ParentObject ;
		public Transform	RotatingCharacter ;
		
		/// <summary>
		/// The last target's position.
		/// This is used to see if the path needs to be recalculated since if
		/// e.g the target is a unit, the unit might have moved, we need to recalculate then
		/// </summary>
		protected Vector3 lastTarget;
		
		private float	DanceFloorOffset ;
		public Material		DanceFloorMat ;
		public Transform	Camera ;
		
		public tk2dSlicedSprite		FadeScreen ;
		public tk2dSprite[]			LogoParts ;
		public GameObject			SparkAnim ;
		private AsyncOperation		async ;
		public AudioClip			Spark ;
		
		
		
		public void Start () {
			base.Start () ;
			ParentObject = this.gameObject ;
			// Starts one second after Start and repeats every second for as long as this component
			// is enabled.
			base.InvokeRepeating ("ChangeDanceFloor",1,1) ;			
			if(GameConstants.IsSoundEnabled == true)
				Camera.GetComponent<AudioSource>().Play();
		}
		IEnumerator LoadGameplay(){
			// The short wait lets the last faded frame render before the scene load replaces it.
			yield return new WaitForSeconds (0.1f) ;
			SceneManager.LoadScene ("Gameplay") ;
		}
		/// <summary>
		/// Called when the end of path is reached.
		/// </summary>
		public override void OnTargetReached () {			
			// Only the first arrival starts the sequence; once the camera is unparented, later
			// target-reached calls do nothing, so ShowLogo cannot start twice.
			if(Camera.parent != null){
				Camera.parent = null ;
				HOTween.To(Camera, 3.0f, new TweenParms().Prop("rotation", Quaternion.Euler(90, 0, -90), false).Ease(EaseType.Linear));
				HOTween.To(Camera, 3.5f, new TweenParms().Prop("position", new Vector3(0, 25, 10), false).Ease(EaseType.Linear));
				HOTween.To(Camera.GetComponent<Camera>(), 3.5f, new TweenParms().Prop("fov", 10, false).Ease(EaseType.Linear));
				
				this.StartCoroutine ("ShowLogo") ;
			}
			
		}
		IEnumerator ShowLogo(){
			// Matches the 3 second rotation tween, so the logo appears once the camera has turned
			// to look down.
			yield return new WaitForSeconds (3.0f) ;
			
			if(FadeScreen.gameObject.activeSelf==false){
				FadeScreen.gameObject.SetActive(true) ;
				// Steps of 0.025 give about 40 updates to reach full black, each at least 0.01 s
				// apart.
				for(float i=0;i<1;i+=0.025f){
					FadeScreen.color=new Color(0,0,0,i);
					yield return new WaitForSeconds(0.01f) ;
				}
			}
			yield return new WaitForSeconds (0.2f) ;
			
			LogoParts[0].gameObject.SetActive(true) ;
			yield return new WaitForSeconds (0.2f) ;
			
			LogoParts[0].gameObject.SetActive(false) ;
			yield return new WaitForSeconds (0.2f) ;
			
			LogoParts[0].gameObject.SetActive(true) ;
			yield return new WaitForSeconds (0.2f) ;
			
			LogoParts[0].gameObject.SetActive(false) ;
			yield return new WaitForSeconds (0.2f) ;
			
			LogoParts[0].gameObject.SetActive(true) ;
			yield return new WaitForSeconds (0.2f) ;			
			
			// LogoParts needs at least six entries; indices 0 to 5 are all used below.
			LogoParts[1].gameObject.SetActive(true) ;
			LogoParts[2].gameObject.SetActive(true) ;
			
			HOTween.Shake(LogoParts[1].transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0.015f,0.015f,0), true), 0.1f, 0.1f) ;
			yield return new WaitForSeconds (0.5f) ;
			LogoParts[5].gameObject.SetActive(true) ;	
			Camera.transform.rotation = Quaternion.Euler(0,0,0) ;
			SparkAnim.SetActive(true) ;
			yield return new WaitForSeconds (0.5f) ;
			Camera.GetComponent<AudioSource>().PlayOneShot(Spark) ;
			yield return new WaitForSeconds (1) ;
			//blink
			for(int i=0;i<5;i++){
				LogoParts[3].gameObject.SetActive(LogoParts[3].gameObject.activeSelf? false:true) ;
				yield return new WaitForSeconds (0.3f) ;
				LogoParts[4].gameObject.SetActive(LogoParts[4].gameObject.activeSelf? false:true) ;
				yield return new WaitForSeconds (0.5f) ;
			}
			

			FadeScreen.gameObject.SetActive(false) ;
			// The screen is moved before the second fade-in starts.
			FadeScreen.transform.localPosition=new Vector3(0,0,0.37f) ;
			FadeScreen.color=new Color(0,0,0,0) ;
			
			FadeScreen.gameObject.SetActive(true) ;
			for(float i=0;i<1;i+=0.025f){
				FadeScreen.color=new Color(0,0,0,i);
				yield return new WaitForSeconds(0.01f) ;
			}			GameConstants.IsStartAnimShown=true ;
			
				this.StartCoroutine("LoadGameplay") ;
		}
	
		/// <summary>
		/// Gets the point closests to the feet position.
		/// </summary>
		public override Vector3 GetFeetPosition () {
			return tr.position;
		}
		
		public float sleepVelocity = 0.4F;
		
		
		/** Calls MovementUpdate */
		protected void Update () {
			Vector3 XZMoveDelta;
			if (canMove) {
				Vector3 dir = CalculateVelocity(GetFeetPosition());
				
				//Rotate towards targetDirection (filled in by CalculateVelocity)
				RotateTowards(targetDirection);
	
				dir.y = 0;
				
				// Speeds within sleepVelocity count as stopped; with 0.4, anything under 0.4 units
				// per second becomes zero.
				if (dir.sqrMagnitude <= sleepVelocity*sleepVelocity) {
					//Hack
					dir = Vector3.zero;
				}
				
				if (rvoController != null) {
					rvoController.Move (dir);
					//Note, we don't take the movement chosen by rvoController.Move
					//into account here. Since rvoController thinks we have moved to dir.
					//Actually, we would want the character to be able to slow down 
					//or stop if it wants to. Ignoring its movement choice can lead to silly
					//things whene the player is being pushed into a wall by a agent.
					XZMoveDelta = rvoController.velocity;
				} else if (controller != null) {
					controller.SimpleMove (dir);						
					XZMoveDelta = controller.velocity;
				} else {
					Debug.LogWarning ("No NavmeshController or CharacterController attached to GameObject");
					XZMoveDelta = Vector3.zero;
				}
			} else {
				XZMoveDelta = Vector3.zero;
			}
		}
		
                                  /// <summary>
        /// Changes the Texture of DanceFloor.
        /// Called by InvokeRepeating
        /// </summary>
       void ChangeDanceFloor()
        {
	
			// The offset is applied before it advances, so each tick shows the previous step: 0,
			// 0.1, 0.2 and so on.
			DanceFloorMat.mainTextureOffset = new Vector2(DanceFloorOffset,0) ;
			DanceFloorOffset += 0.1f ;
			
			// Once past 1 the offset restarts near zero and the material picks one of four colours
			// at random; Range(0,4) returns 0 to 3.
			if(DanceFloorOffset>1)
			{
				DanceFloorOffset = 0.01f ;
				int ColorIndex=UnityEngine.Random.Range(0,4) ;
				if(ColorIndex==0){
					DanceFloorMat.color=new Color32(150,157,40,255) ;
				}
				if(ColorIndex==1){
					DanceFloorMat.color=new Color32(55,158,247,255) ;		
				}
				if(ColorIndex==2){
					DanceFloorMat.color=new Color32(0,40,200,255) ;		
				}
				if(ColorIndex==3){
					DanceFloorMat.color=new Color32(252,255,95,255) ;
				}
			}
        }
	}

}
