using UnityEngine;

[System.Serializable]
public class Destroymenu : MonoBehaviour {
	public virtual void Awake(){
		GameObject music = GameObject.Find("MenuMusic");	// finds menu music
		if (music)
			Destroy(music);	// destroys menu music
		// Persists across scene loads after removing any MenuMusic already playing.
		DontDestroyOnLoad (gameObject);
	}
}
