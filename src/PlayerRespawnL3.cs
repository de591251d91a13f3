/*
 * Does the same as the single-battery respawn, but restores two batteries. When a Player-tagged
 * collider enters, it plays the death clip and moves Player to spawnPoint.
 */
using UnityEngine;

[System.Serializable]
public class PlayerRespawnL3 : MonoBehaviour {

	public GameObject Player;
	public Transform spawnPoint;
	public GameObject battery;
	public Transform batterySpawn;
	public GameObject battery01;
	public Transform batterySpawn01;
	public AudioClip die;
		
	public virtual void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			AudioSource.PlayClipAtPoint(die, transform.position);
			Player.transform.position = spawnPoint.position;
			// Each battery is checked by its own name and recreated at its own spawn point,
			// independently of the other.
			if (GameObject.Find("Battery") == null){
				Instantiate (battery, batterySpawn.position, Quaternion.identity).name = "Battery";	// the copy is named as Find looks for it
			}
		
			if (GameObject.Find("Battery01") == null){
				Instantiate (battery01, batterySpawn01.position, Quaternion.identity).name = "Battery01";
			}
		}
	
	}

	public virtual void Main(){}
}
