/*
 * Moves an enemy toward a target along its right axis while the target is within range, and
 * switches it between a hostile and a friend state through trigger contacts tagged TorchTrigger.
 * While hostile, contact with the Player tag sends the Player back to spawnPoint, resets fields on
 * three flashlight components and respawns a battery if none named Battery is found. Entering
 * torch contact swaps to friendChar and stops movement. Leaving it restores enemyChar at once, and
 * the hostile flag and speed half a second later.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy01 : MonoBehaviour
{
    public GameObject Player;
    public Transform spawnPoint;
    public bool friend;
    public Material friendChar;
    public Material enemyChar;
    public Transform target;
    public int moveSpeed;
    public Transform myTransform;
    public float range;
    public GameObject battery;
    public Transform batterySpawn;
    public GameObject TorchTrigger;
    /// <summary>
    /// The value 3 here matches the speed restored whenever the enemy turns hostile again, though a
    /// serialized inspector value may replace it.
    /// </summary>
    public Enemy01()
    {
        moveSpeed = 3;
    }
    
    public virtual void Start()
    {
        renderer.material = enemyChar;
        TorchTrigger.active = true;
        collider.enabled = true;
    }
    
    public virtual void Awake()
    {
        // Awake runs before Start and Update, so the cached Transform is ready for the first
        // distance check.
        myTransform = transform;
    }
    
    public virtual void Update()
    {
        // Distance is measured in 3D but only x picks the direction. Example: target x=2, enemy
        // x=5, distance 3, range 4 gives a step of 3 times deltaTime along negative right. Equal x
        // gives no step.
        float distance = Vector3.Distance(myTransform.position, target.position);
        if (distance <= range)
        {
            if (target.position.x < myTransform.position.x)
            {
                myTransform.position -= myTransform.right * moveSpeed * Time.deltaTime;
            }
            else if (target.position.x > myTransform.position.x)
            {
                myTransform.position += myTransform.right * moveSpeed * Time.deltaTime;
            }
        }
        // This check runs every frame after movement, so an inactive TorchTrigger overrides any
        // friend state set by the trigger methods.
        if (!TorchTrigger.active)
        {
            renderer.material = enemyChar;
            friend = false;
            moveSpeed = 3;
        }
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        if (!friend)
        {
            if (other.tag == "Player")
            {
                Player.transform.position = spawnPoint.position;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).BatteryLife = 1;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).BatteryLife = 1;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).BatteryLife = 1;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).LightOn = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).LightOn = true;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).LightOn = true;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).ac.light.active = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.light.active = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.light.enabled = true;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).Flashlight.light.active = true;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).TorchTrigger.active = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).TorchTrigger.active = true;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).TorchTrigger.active = true;
                // Find sees only active objects, so a new battery appears only when no active
                // Battery exists, and repeated contacts add no extra copies.
                if (GameObject.Find("Battery") == null)
                {
                    Instantiate(battery, batterySpawn.position, Quaternion.identity).name = "Battery";    // the copy is named as Find looks for it
                }
            }
            else if (friend)
            {
                collider.enabled = false;
            }
            // A speed of 0 keeps Update's step at zero even when the target is in range.
            if (other.tag == "TorchTrigger")
            {
                renderer.material = friendChar;
                friend = true;
                moveSpeed = 0;
            }
        }
    }
    
    /// <summary>
    /// Unity runs this as a coroutine. For 0.5 seconds the enemy shows the hostile material while
    /// it still cannot move or catch the Player.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerExit(Collider other)
    {
        if (other.tag == "TorchTrigger")
        {
            renderer.material = enemyChar;
            yield return new WaitForSeconds(0.5f);
            friend = false;
            moveSpeed = 3;
        }
    }
    
    public virtual void Main()
    {
    }
}
