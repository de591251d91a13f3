/*
 * Tracks one light's charge and shows it through the Flashlight object's active flag. Update
 * drains charge while LightOn, flickers the light through fixed charge bands and hides it at 0.14
 * or less; F toggles LightOn and Lighten applies it. Battery or catcher triggers refill the
 * charge, and Enemy resets these fields from outside.
 */
using UnityEngine;

[System.Serializable]
public class Flashlight3 : MonoBehaviour {
	
	public Light Flashlight;	// flashlight sprite
	public GameObject TorchTrigger;
	public bool LightOn = true;
	public float LightDrainSpeed = 0.1f;
	public float BatteryLife;
	public float MaxBatteryLife = 1;
	public AudioClip OnOffAudio;
	static public int Batteries = 1;
	public bool ShowInfo = false;
	// Use this for initialization
	public virtual void Start (){
		BatteryLife = MaxBatteryLife;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Draining stops only once charge drops below 0; from 1 at 0.1 per second it reaches the
		// 0.14 cutoff after 8.6 seconds of light.
		if (LightOn == true && ! (BatteryLife < 0)){
			BatteryLife -= LightDrainSpeed * Time.deltaTime;
		}
		// Boundary values such as 0.179 match no band and keep the previous state.
		if (BatteryLife < 0.18f && BatteryLife > 0.179f){	// flashlight SPRITE flickers while light is on, is dead
			Flashlight.active = false;
		}
		if (BatteryLife < 0.179f && BatteryLife > 0.170f){
			Flashlight.active = true;
		}
		if (BatteryLife < 0.17f && BatteryLife > 0.169f){
			Flashlight.active = false;
		}
		if (BatteryLife < 0.169f && BatteryLife > 0.160f){
			Flashlight.active = true;
		}
		if (BatteryLife < 0.160f && BatteryLife > 0.157f){
			Flashlight.active = false;
		}
		if (BatteryLife < 0.157f && BatteryLife > 0.15f){
			Flashlight.active = true;
		}
		if (BatteryLife <= 0.14f){
			Flashlight.active = false;
		}
		
		if (Input.GetKeyUp(KeyCode.F)){
			if (LightOn == true){
				LightOn = false;
			}
			else if (LightOn == false && BatteryLife >= 0){
				LightOn = true;
			}
			Lighten();
		}
	}
	
	
	public virtual void  Lighten (){
		if (LightOn == true){
			Flashlight.active = true;
		} else {
			Flashlight.active = false;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "battery"){
			BatteryLife = MaxBatteryLife;
			LightOn = true;
			Flashlight.active = true;
			TorchTrigger.SetActive(true);
		}
		if (other.tag == "catcher"){
			BatteryLife = MaxBatteryLife;
			LightOn = true;
			Flashlight.active = true;
			TorchTrigger.SetActive(true);
		}
	}
}
