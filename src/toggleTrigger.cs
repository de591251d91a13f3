/*
 * Each press of F turns TorchTrigger off if it is active, or on if it is not.
 */
using UnityEngine;

[System.Serializable]
public class toggleTrigger : MonoBehaviour {

	public GameObject TorchTrigger;
	
	  public virtual void  Update (){
	
		if (Input.GetKeyDown("f")){
			// activeInHierarchy is also false when a parent is inactive, and in that case
			// SetActive(true) may leave the object hidden.
			if (TorchTrigger.activeInHierarchy) {
				TorchTrigger.SetActive (false);
			}
			else if (!TorchTrigger.activeInHierarchy) {
				TorchTrigger.SetActive (true);
			
			
			
			}
		}
	}

	public virtual void Main(){}
}
