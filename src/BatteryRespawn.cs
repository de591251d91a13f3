using UnityEngine;

[System.Serializable]
public class BatteryRespawn : MonoBehaviour {

	public GameObject battery;
	public Transform batterySpawn;

	/// <summary>
	/// Spawns a battery when the player enters, unless an object named exactly Battery exists.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other){	// if player is in trigger battery respaens so long as there isnt another already out
		if(other.tag == "Player"){
			if (GameObject.Find("Battery") == null){
				Instantiate(battery, batterySpawn.position, Quaternion.identity).name = "Battery";	// the copy is named as Find looks for it
				
			}
		}
	}
}
