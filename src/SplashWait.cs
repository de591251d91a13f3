/*
 * Start runs as a coroutine: it waits three seconds, then loads the Intro scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SplashWait : MonoBehaviour {

	public virtual IEnumerator Start() {
		
	yield return new WaitForSeconds (3f);
		Application.LoadLevel("Intro");
	
	}

	public virtual void Main(){}
}
