using UnityEngine;

[System.Serializable]
public class Checkpoint : MonoBehaviour {
	public Transform spawnPoint;
	public AudioClip checkReached;
	
	public virtual void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			AudioSource.PlayClipAtPoint(checkReached, transform.position);
			//moves spawn point to checkpoint position and y position
			spawnPoint.position = new Vector3(transform.position.x, transform.position.y, spawnPoint.position.z);
			// Destroyed on first touch, so the sound and the spawn move happen once.
			Destroy(gameObject);
		}
	}
}
