/*
 * Player-tagged colliders entering this trigger play the pickup clip here, spawn the explosion
 * prefab at this pose, and destroy the object.
 */
using UnityEngine;

[System.Serializable]
public class Collect : MonoBehaviour {

	public GameObject explosion;
	public AudioClip batteryPU;
	
	public virtual void OnTriggerEnter (Collider other){	// player colliding with battery
		if (other.tag == "Player"){
			AudioSource.PlayClipAtPoint(batteryPU, transform.position); 
			Instantiate(explosion, transform.position, transform.rotation); // shows explosion
			Destroy (gameObject);
		}
	}
}
