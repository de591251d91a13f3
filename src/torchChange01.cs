using UnityEngine;

[System.Serializable]
public class torchChange01 : MonoBehaviour {
	
	public Transform Player;
	
	// Use this for initialization
	public virtual void Start() {
	
	}
	
	// Update is called once per frame
	 public virtual void  Update (){
		
		// This is the mirror of torchChange: this light is on when the player faces left, and also
		// at zero scale.
		if (Player.transform.localScale.x <= 0)
			light.enabled = true;
		
		else if (Player.transform.localScale.x >= 0)
			light.enabled = false;
	
	
	}

	public virtual void Main(){}
}
