/*
 * Each frame places this object at the target's x and 5 units above the target's y, keeping its
 * own z.
 */
using UnityEngine;

[System.Serializable]
public class followOnX : MonoBehaviour {

	public GameObject target;

	// Update is called once per frame
	 public virtual void  Update (){
			Vector3 positionX = transform.position;
			positionX.x = target.transform.position.x;
			transform.position = positionX;
			Vector3 positionY = transform.position;
			positionY.y = target.transform.position.y + 5;
			transform.position = positionY;
		
	}

	public virtual void Main(){}
}
