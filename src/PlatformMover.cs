/*
 * Moves this object back and forth along one axis, either y when Vert is set or x otherwise,
 * between its starting coordinate and that coordinate plus maxAmount, at step units per second.
 * Each frame first updates the max direction flag at the bounds and then moves one frame's worth
 * in that direction. For example, with a starting y of 0, maxAmount 3 and step 2, the object rises
 * until y reaches 3 and then falls until y drops to 0 or below.
 */
using UnityEngine;

[System.Serializable]
public class PlatformMover : MonoBehaviour {

	/// <summary>
	/// The starting coordinates are taken in Start and serve as the lower bound of the travel.
	/// </summary>
	private float Xpos;
	private float Ypos;
	
	// Use this for initialization
	public virtual void Start() {
		Xpos = transform.position.x;
		Ypos = transform.position.y;
	}
	
	/// <summary>
	/// True while the platform is heading back toward its start. Between the bounds it keeps its
	/// last value, so the direction holds until a bound is crossed.
	/// </summary>
	private bool max;
	public bool Vert;
	public int maxAmount;
	public float step;

	 public virtual void  Update (){

		// The flag changes only at or past a bound. An overshoot in a frame is corrected on the
		// next frame, when the platform moves the other way.
		if (Vert){
		if (transform.position.y >= Ypos + maxAmount)
			max = true;
		else if (transform.position.y <= Ypos)
			max = false;
		}
		else {
		if(transform.position.x >= Xpos + maxAmount)
			max = true;
		else if(transform.position.x <= Xpos)
			max = false;
		}
		
		if(Vert){
		if (!max){
		// Moving platform up and down (vert = true)
		Vector3 position = transform.position;
		position.y = (transform.position.y + step * Time.deltaTime);
		transform.position = position;
		}
		else {
			Vector3 position = transform.position;
			position.y = (transform.position.y - step * Time.deltaTime);
			transform.position = position;
	    }
	}
	
	else {
		if (!max){
		Vector3 position = transform.position;
		position.x = (transform.position.x + step * Time.deltaTime);
		transform.position = position;
	}
	else {
		Vector3 position = transform.position;
		position.x = (transform.position.x - step * Time.deltaTime);
		transform.position = position;
		}
	}
}

public virtual void Main(){}
}
