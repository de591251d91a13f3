using UnityEngine;

[System.Serializable]
public class DestroyMusic : MonoBehaviour {
	public virtual void Awake(){
		GameObject music = GameObject.Find("GameMusic"); // finds game music object
		if (music)
			Destroy(music);	//destroys game music
		// Persists across scene loads after removing any GameMusic already playing.
		DontDestroyOnLoad (gameObject);
	}
}
