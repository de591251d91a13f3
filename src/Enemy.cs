/*
 * Makes an enemy chase its target sideways within range and turn friendly under the torch. A
 * TorchTrigger in its trigger sets sprite row 1, stops it and sets friend; leaving restores row 0
 * and, after a delay, the chase. While hostile, a touching Player goes to the spawn point, all
 * three flashlights are refilled and relit, and a Battery is spawned if none exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy : MonoBehaviour {
// player transform, and enemy transform
	// different sound clips
	public GameObject Player;
	public Transform spawnPoint;
	public bool friend;
	public Transform target;
	public int moveSpeed = 3;
	public Transform myTransform;
	public float range;
	public GameObject battery;
	public Transform batterySpawn;
	public GameObject TorchTrigger;
	public AudioClip change;
	public AudioClip chase;
	public AudioClip die;
	// Use this for initialization
	public virtual void  Start (){
		collider.enabled = true;
	}
	
	// Gets enemy transform
	public virtual void  Awake (){
		// Cached once here; Update reads myTransform every frame, so it must be set before the
		// first Update.
		myTransform = transform;
	}
	
	public  virtual void  Update (){
		float distance = Vector3.Distance(myTransform.position, target.position);	// distance between enemy and player
		// Movement is along the enemy's own right axis, decided only by comparing x; equal x means
		// no step. At moveSpeed 3 and a 0.02 s frame, it moves 0.06 units.
		if (distance <= range){
			if (target.position.x < myTransform.position.x){ 
				//face left
				myTransform.position = myTransform.position - myTransform.right * moveSpeed * Time.deltaTime;
			} else if (target.position.x > myTransform.position.x) {
				// face right
				myTransform.position = myTransform.position + myTransform.right * moveSpeed * Time.deltaTime;
			}
		}
		// Runs every frame the torch trigger object is inactive, so it overrides a friendly state
		// set in OnTriggerStay.
		if (TorchTrigger.activeInHierarchy == false) {	// if torch is off
			// enemy returns to original definitions
			AnimateTexture AT = (AnimateTexture)this.gameObject.GetComponent(typeof(AnimateTexture));
			AT.rowNumber = 0;
			friend = false;
			moveSpeed = 3;
		}
	}
 	
	public virtual void OnTriggerStay(Collider other){	// while player is in the trigger
		if (friend == false){
			if (other.tag == "Player"){	// if it is the player
				AudioSource.PlayClipAtPoint(die, transform.position);	// enemy laughs
			 	//player is killed
				Player.transform.position = spawnPoint.position;
				//flashlight charge and torch effects are reset
				((Flashlight)Player.GetComponent(typeof(Flashlight))).BatteryLife = 1;
				((Flashlight2)Player.GetComponent(typeof(Flashlight2))).BatteryLife = 1;
				((Flashlight3)Player.GetComponent(typeof(Flashlight3))).BatteryLife = 1;
				((Flashlight)Player.GetComponent(typeof(Flashlight))).LightOn = true;
				((Flashlight2)Player.GetComponent(typeof(Flashlight2))).LightOn = true;
				((Flashlight3)Player.GetComponent(typeof(Flashlight3))).LightOn = true;
				((Flashlight)Player.GetComponent(typeof(Flashlight))).ac.active = true;
				((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.active = true;
				((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.enabled = true;
				((Flashlight3)Player.GetComponent(typeof(Flashlight3))).Flashlight.active = true;
				((Flashlight)Player.GetComponent(typeof(Flashlight))).TorchTrigger.SetActive(true);
				((Flashlight2)Player.GetComponent(typeof(Flashlight2))).TorchTrigger.SetActive(true);
				((Flashlight3)Player.GetComponent(typeof(Flashlight3))).TorchTrigger.SetActive(true);
				if (GameObject.Find("Battery") == null){
					Instantiate(battery, batterySpawn.position, Quaternion.identity).name = "Battery";	// the copy is named as Find looks for it
				}
			} else if (friend == true) {
				collider.enabled = false;
			}
			// Only reached while friend is false, so the change clip plays once per conversion;
			// later stays skip the whole body until friend is reset.
			if (other.tag == "TorchTrigger"){
				AnimateTexture AT = (AnimateTexture)this.gameObject.GetComponent(typeof(AnimateTexture));
				AT.rowNumber = 1;
				audio.clip = change;
				audio.Play();
				friend = true;
				moveSpeed = 0;
				
			}
		}
	}
	
	/// <summary>
	/// Returned as IEnumerator so Unity runs it as a coroutine; the sprite turns hostile
	/// immediately but friend and speed wait 0.5 seconds.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider other){
				if (other.tag == "TorchTrigger"){
			AnimateTexture AT = (AnimateTexture)this.gameObject.GetComponent(typeof(AnimateTexture));
			AT.rowNumber = 0;
				audio.clip = chase;
				audio.Play();
				yield return new WaitForSeconds(0.5f);
				friend = false;
				moveSpeed = 3;
				
			}
	}
}
