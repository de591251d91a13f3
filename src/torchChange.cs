using UnityEngine;

[System.Serializable]
public class torchChange : MonoBehaviour {
	
	public Transform Player;
	
	// Use this for initialization
	public virtual void Start() {
	
	}
	
	// Update is called once per frame
	 public virtual void  Update (){
		// At zero scale both tests pass, and the first one wins, so this light is on.
		if (Player.transform.localScale.x >= 0)
			light.enabled = true;
		
		else if (Player.transform.localScale.x <= 0)
			light.enabled = false;
	
		}
	

	public virtual void Main(){}
}
