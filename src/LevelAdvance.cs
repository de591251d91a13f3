using UnityEngine;

[System.Serializable]
public class LevelAdvance : MonoBehaviour {
	
	public string Level = "";

	public virtual void OnTriggerEnter(Collider other){
		// Level must name a scene included in the build. It is empty by default.
		if (other.tag == "Player")		// player collides with finish line
			Application.LoadLevel(Level);	// change scene
	}
}
