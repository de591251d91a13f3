/*
 * Chases a target along its right axis while within range and toggles between hostile and friend
 * states through trigger contacts tagged TorchTrigger. It shows the state by setting rowNumber on
 * its AnimateTexture component, 0 for hostile and 1 for friend. When the Player tag touches a
 * hostile enemy, it plays the die clip, returns the Player to spawnPoint, resets fields on three
 * flashlight components and respawns each missing named battery. Entering torch contact plays the
 * change clip and halts the enemy. Leaving plays the chase clip and restores hostility half a
 * second later.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyL3 : MonoBehaviour
{
    public GameObject Player;
    public Transform spawnPoint;
    public bool friend;
    public Transform target;
    public int moveSpeed;
    public Transform myTransform;
    public float range;
    public GameObject battery;
    public Transform batterySpawn;
    public GameObject TorchTrigger;
    /// <summary>
    /// change plays on torch entry, chase plays on torch exit, and die plays at the enemy's
    /// position when it catches the Player.
    /// </summary>
    public AudioClip change;
    public AudioClip chase;
    public AudioClip die;
    /// <summary>
    /// battery01 is a second pickup with its own spawn point, checked separately from battery by
    /// name.
    /// </summary>
    public GameObject battery01;
    public Transform batterySpawn01;
    public EnemyL3()
    {
        moveSpeed = 3;
    }
    
    public virtual void Start()
    {
        // Start sets no row, so the first look comes from AnimateTexture's own state until a
        // trigger or Update changes it.
        collider.enabled = true;
    }
    
    public virtual void Awake()
    {
        myTransform = transform;
    }
    
    public virtual void Update()
    {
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
        // activeInHierarchy is also false when a parent of TorchTrigger is inactive. Disabling
        // that parent therefore forces row 0 and speed 3 on every frame.
        if (!TorchTrigger.activeInHierarchy)
        {
            AnimateTexture animateTexture = (AnimateTexture)gameObject.GetComponent(typeof(AnimateTexture));
            animateTexture.rowNumber = 0;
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
                // PlayClipAtPoint plays through a temporary source at the enemy's position, so the
                // clip is heard even though the Player is moved away on the next line.
                AudioSource.PlayClipAtPoint(die, transform.position);
                Player.transform.position = spawnPoint.position;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).BatteryLife = 1;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).BatteryLife = 1;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).BatteryLife = 1;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).LightOn = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).LightOn = true;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).LightOn = true;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).ac.active = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.enabled = true;
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).Flashlight.active = true;
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).Flashlight.active = true;
                ((Flashlight)Player.GetComponent(typeof(Flashlight))).TorchTrigger.SetActive(true);
                ((Flashlight2)Player.GetComponent(typeof(Flashlight2))).TorchTrigger.SetActive(true);
                ((Flashlight3)Player.GetComponent(typeof(Flashlight3))).TorchTrigger.SetActive(true);
                if (GameObject.Find("Battery") == null)
                {
                    Instantiate(battery, batterySpawn.position, Quaternion.identity).name = "Battery";    // the copy is named as Find looks for it
                }
                // Each battery is checked by its own name, so either, both or neither may respawn.
                // Naming the copy Battery01 lets this check find it the next time.
                if (GameObject.Find("Battery01") == null)
                {
                    Instantiate(battery01, batterySpawn01.position, Quaternion.identity).name = "Battery01";
                }
            }
            else if (friend)
            {
                collider.enabled = false;
            }
            if (other.tag == "TorchTrigger")
            {
                // Row 1 marks the friend state. Assigning the clip and calling Play restarts this
                // object's audio source and cuts off any clip it was already playing.
                AnimateTexture animateTexture = (AnimateTexture)gameObject.GetComponent(typeof(AnimateTexture));
                animateTexture.rowNumber = 1;
                audio.clip = change;
                audio.Play();
                friend = true;
                moveSpeed = 0;
            }
        }
    }
    
    public virtual System.Collections.IEnumerator OnTriggerExit(Collider other)
    {
        if (other.tag == "TorchTrigger")
        {
            // Row 0 and the chase clip start at once, but friend and moveSpeed change only after
            // 0.5 seconds. In that gap the enemy looks hostile, yet it stays still and
            // OnTriggerStay ignores the Player.
            AnimateTexture AT = (AnimateTexture)gameObject.GetComponent(typeof(AnimateTexture));
            AT.rowNumber = 0;
            audio.clip = chase;
            audio.Play();
            yield return new WaitForSeconds(0.5f);
            friend = false;
            moveSpeed = 3;
        }
    }
    
    public virtual void Main()
    {
    }
}
