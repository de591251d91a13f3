using UnityEngine;

[System.Serializable]
public class Flashlight : MonoBehaviour {
	
	public Light ac;	//light component
	public GameObject TorchTrigger;	// torch component
	public bool LightOn = true;	// is flashlight on?
	public float LightDrainSpeed = 0.1f;	// how fast charge drains
	public float BatteryLife;	//current flashlight battery life
	public float MaxBatteryLife = 1;	// MAX BATTERY CHARGE
	public AudioClip OnOffAudio;
	static public int Batteries = 1;
	public bool ShowInfo = false;
	public float barDisplay;
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(60,20);
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	public AudioClip torchOn;
	public AudioClip batteryOut;
	public AudioClip torchOff;
	// Use this for initialization
	public virtual void Start (){
// Start fills the charge. The bar assumes MaxBatteryLife is 1, since its width is size.x times the
// charge.
BatteryLife = MaxBatteryLife;	// battery life is changed on start up
	}
	
	// Update is called once per frame
	public virtual void Update () {
		barDisplay = BatteryLife;	// battery bar shows battery life
		
		// Drain stops once below zero, so charge can end slightly negative. At 0.1 per second, a
		// full charge of 1 reaches the 0.14 cutoff after about 8.6 s.
		if (LightOn == true && ! (BatteryLife < 0)){	// if light is on and battery life is greater than or equal to 0
			BatteryLife -= LightDrainSpeed * Time.deltaTime;	// drain battery
		}
		// Bands from 0.18 down to 0.15 switch the light off, on, off, on, off, on. A 0.001-wide
		// band lasts about 0.01 s at the default drain.
		if (BatteryLife < 0.18f && BatteryLife > 0.179f){	// flickering light
			ac.active = false;
		}
		if (BatteryLife < 0.179f && BatteryLife > 0.170f){	// more flickering
			ac.active = true;
		}
		if (BatteryLife < 0.17f && BatteryLife > 0.169f){	// flicker
			ac.active = false;
		}
		if (BatteryLife < 0.169f && BatteryLife > 0.160f){	// FLOT
			ac.active = true;
		}
		if (BatteryLife < 0.160f && BatteryLife > 0.157f){	//FLICKER
			ac.active = false;
		}
		if (BatteryLife < 0.157f && BatteryLife > 0.15f){	//flick
			ac.active = true;
		}
		// At or below 0.14 the torch is dead. The light and the enemy trigger go off every frame,
		// so enemies turn hostile. Between 0.14 and 0.15 no band applies, and the light keeps its
		// last state.
		if (BatteryLife <= 0.14f){	//DEAD
			ac.active = false;
			TorchTrigger.SetActive(false);
		}
		
		// Acts on key release. With a dead battery the press only plays a sound.
		if (Input.GetKeyUp(KeyCode.F)){	// f key is used to control the light, if.. for checks - p=pressed
			if (BatteryLife <= 0.14f){	// p, NO BATTERY
				audio.clip = batteryOut;
				audio.Play();
				return;	// Lighten would switch the light and trigger back on for a frame
			}
			else if (LightOn == true){	// p, where theres battery and light is on
				LightOn = false;	// turn off light
				audio.clip = torchOff;
				audio.Play();
			}
			else if (LightOn == false && BatteryLife >= 0){	// p, where theres battery and light is off
				LightOn = true;	// turn on light
				audio.clip = torchOn;	
				audio.Play();
			}
			Lighten();
		}
	}
	
	
	public virtual void  Lighten (){
		// Keeps the light and the enemy trigger in step with LightOn. Turning the trigger off
		// makes Enemy revert.
		if (LightOn == true){	// turn on
			ac.active = true;
			TorchTrigger.SetActive(true);
			
		} else {				// turn off
			ac.active = false;
			TorchTrigger.SetActive(false);
		}
	}
	
	public virtual void  OnGUI (){
		// displays battery bar and shape on screen
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
		GUI.Box(new Rect(0,0, size.x, size.y), progressBarEmpty);
		// The inner group clips the full texture to the charge fraction. A charge of 0.5 on a
		// width of 60 shows 30 pixels.
		GUI.BeginGroup(new Rect(0,0,size.x * barDisplay, size.y));
		GUI.Box(new Rect(0,0, size.x, size.y), progressBarFull);
		GUI.EndGroup();
		GUI.EndGroup();
	} 
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// Battery and catcher pickups both give a full recharge and force the torch on.
		if(other.tag == "battery"){	// if flashlight collides with battery
			BatteryLife = MaxBatteryLife;	// battery life is maxed
			LightOn = true;	// flashlight is turned on
			ac.active = true;
			TorchTrigger.SetActive(true);
		}
		if (other.tag == "catcher"){	// if flashlight collides with catcher
			BatteryLife = MaxBatteryLife;	// battery life is maxed
			LightOn = true;	// flashlight is turned on
			ac.active = true;
			TorchTrigger.SetActive(true);
		}
	}
}
