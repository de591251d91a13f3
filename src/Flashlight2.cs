using UnityEngine;

[System.Serializable]
public class Flashlight2 : MonoBehaviour {
	
	//flashlight2 sprite
	public Light Flashlight;
	public GameObject TorchTrigger;	// trigger for the torch, used with the enemies
	public bool LightOn = true;	// light flag
	public float LightDrainSpeed = 0.1f;	// drain rate
	public float BatteryLife;	// battery life of flashlight
	public float MaxBatteryLife = 1;	// max battery life
	public AudioClip OnOffAudio;	// audio transition between on and off
	static public int Batteries = 1;	// battery amount
	public bool ShowInfo = false;
	// Use this for initialization
	public virtual void Start (){	// when scene starts, battery life is assigned max
		BatteryLife = MaxBatteryLife;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Drains on its own, at the same default rate and thresholds as Flashlight.
		if (LightOn == true && ! (BatteryLife < 0)){	// if light is on and the battery life is >= 0 then battery drains
			BatteryLife -= LightDrainSpeed * Time.deltaTime;
		}
		if (BatteryLife < 0.18f && BatteryLife > 0.179f){
			// Bands switch the Light component's enabled flag. Lighten switches the object's
			// active state instead; both must be on for the light to show.
			Flashlight.light.enabled = false;	// flashlight LIGHT flickers while light is on
		}
		if (BatteryLife < 0.179f && BatteryLife > 0.170f){
			Flashlight.light.enabled = true;
		}
		if (BatteryLife < 0.17f && BatteryLife > 0.169f){
			Flashlight.light.enabled = false;
		}
		if (BatteryLife < 0.169f && BatteryLife > 0.160f){
			Flashlight.light.enabled = true;
		}
		if (BatteryLife < 0.160f && BatteryLife > 0.157f){
			Flashlight.light.enabled = false;
		}
		if (BatteryLife < 0.157f && BatteryLife > 0.15f){
			Flashlight.light.enabled = true;
		}
		if (BatteryLife <= 0.14f){
			Flashlight.light.enabled = false;
		}
		
		// Unlike Flashlight there is no dead-battery check. F can switch it on at any charge of 0
		// or more.
		if (Input.GetKeyUp(KeyCode.F)){	
			if (LightOn == true){	// turns off light
				LightOn = false;
			}
			else if (LightOn == false && BatteryLife >= 0){	// turns on light
				LightOn = true;
			}
			Lighten();	// method call
		}
	}
	
	
	/// <summary>
	/// Only the light object changes here. The torch trigger is left to Flashlight.
	/// </summary>
	public virtual void  Lighten (){
		if (LightOn == true){
			Flashlight.active = true;
		} else {
			Flashlight.active = false;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "battery"){	// if light collides with basic powerup
			BatteryLife = MaxBatteryLife;
			LightOn = true;
			Flashlight.active = true;
			Flashlight.light.enabled = true;	// a dead battery left it off
			TorchTrigger.SetActive(true);
		}
		if (other.tag == "catcher"){	// if light collides with catcher powerup
			BatteryLife = MaxBatteryLife;
			LightOn = true;
			Flashlight.active = true;
			Flashlight.light.enabled = true;	// a dead battery left it off
			TorchTrigger.SetActive(true);
		}
	}
}
