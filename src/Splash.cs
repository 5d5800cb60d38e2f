/*
 * Runs at launch: calls GameConstants.DeleteData, initialises HOTween, seeds starting values only
 * when GAME_START_COUNT is not saved, then fades an overlay in and out and loads the Intro scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Holoville.HOTween;

public class Splash : MonoBehaviour {

	public tk2dSlicedSprite FadeScreen;
	void Start ()
	{
		GameConstants.DeleteData ();
		HOTween.Init ();

		if (!PlayerPrefs.HasKey ("GAME_START_COUNT")) {
			GameConstants.GameStartCount = 0;
			GameConstants.ManagerDialogIndex = 0;
			GameConstants.CurrentXPLevel = 0;
			GameConstants.CurrentXP=0;
			GameConstants.IsTutorialOn = true;

			GameConstants.IsStartAnimShown = false;
			GameConstants.IsSoundEnabled  = true;
			// Sets cooking timers 1 to 4 to -1, the value the Timers countdown skips as idle.
			for(int i=1;i<5;i++){
				GameConstants.SetOrderCookingTimer(i,-1);
			}
			GameConstants.NextCustomerIndex =0;
			GameConstants.TotalCash =50000;
			GameConstants.TotalCoins =200;
		}
		StartCoroutine ("FadingScreen");
	}


	IEnumerator FadingScreen()
	{
		FadeScreen.gameObject.SetActive (true);
		// Alpha falls from 1 to 0 in 0.01 steps, about 100 waits of 0.01s; after a 3s hold it
		// rises in 0.025 steps, about 40 waits.
		for (float i = 1; i > 0; i-= 0.01f) {
			FadeScreen.color = new Color (0, 0, 0, i);
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (3f);
		for (float i = 0; i < 1f; i += 0.025f) {
			FadeScreen.color = new Color (0, 0, 0, i);
			yield return new WaitForSeconds (0.01f);
		}
		SceneManager.LoadScene("Intro");
	}
}
