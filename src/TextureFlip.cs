/*
 * Flips the object to face left or right by setting the sign of its x scale from the keys held.
 */
using UnityEngine;

[System.Serializable]
public class TextureFlip : MonoBehaviour {

	public float X;
	
	// Use this for initialization
	public virtual void Start() {
		// Both directions come from the starting x scale. D or Right Arrow restores it, A or Left
		// Arrow negates it, and with no key held the scale is left as it is.
		X = transform.localScale.x;
	}

	// Update is called once per frame
	public virtual void Update() {

		if (Input.GetKey("d")) {
			Vector3 scale = transform.localScale;
			scale.x = X;
			transform.localScale = scale;
		}

		else if (Input.GetKey("a")) {
			Vector3 scale = transform.localScale;
			scale.x = -X;
			transform.localScale = scale;
		}

	
		// The arrow checks run after the letter checks, so an arrow overrides an opposite letter
		// key held at the same time.
		if (Input.GetKey(KeyCode.RightArrow)) {
			Vector3 scale = transform.localScale;
			scale.x = X;
			transform.localScale = scale;
		}

		else if (Input.GetKey(KeyCode.LeftArrow)) {
			Vector3 scale = transform.localScale;
			scale.x = -X;
			transform.localScale = scale;
		}
	}

	public virtual void Main(){}
}
