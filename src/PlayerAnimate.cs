/*
 * Each frame sets rowNumber on this object's AnimateTexture component from the keys held: 1 while
 * A, D or a horizontal arrow is down, otherwise 0.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAnimate : MonoBehaviour {

	// Use this for initialization
	public virtual void Start() {
	
	}
	
	// Update is called once per frame
	public virtual void Update() {
		
		AnimateTexture animation = gameObject.GetComponent(typeof(AnimateTexture)) as AnimateTexture;
		
		if (Input.GetKey("a"))
			animation.rowNumber = 1;
		else if (Input.GetKey("d"))
			animation.rowNumber = 1;
		else
			animation.rowNumber = 0;
			
		// Space is checked last, so holding it forces 0 even while a movement key is down.
		if (Input.GetKey(KeyCode.RightArrow))
			animation.rowNumber = 1;	
		else if (Input.GetKey(KeyCode.LeftArrow))
			animation.rowNumber = 1;
		
		if (Input.GetKey(KeyCode.Space))
			animation.rowNumber = 0;
	
	}

	public virtual void Main(){}
}
