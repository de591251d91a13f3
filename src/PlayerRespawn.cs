/*
 * When a Player-tagged collider enters this trigger, plays the death clip here, moves Player to
 * spawnPoint, and restores the battery if it is gone.
 */
using UnityEngine;

[System.Serializable]
public class PlayerRespawn : MonoBehaviour {

	public GameObject Player;
	public Transform spawnPoint;
	public GameObject battery;
	public Transform batterySpawn;
	public AudioClip die;
		
	public virtual void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			AudioSource.PlayClipAtPoint(die, transform.position);
			Player.transform.position = spawnPoint.position;
			// A new copy is made only when Find returns no active object named Battery.
			if (GameObject.Find("Battery") == null){
				Instantiate (battery, batterySpawn.position, Quaternion.identity).name = "Battery";	// the copy is named as Find looks for it
			}
		}
	
	}

	public virtual void Main(){}
}
