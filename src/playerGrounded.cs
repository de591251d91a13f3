using UnityEngine;

[System.Serializable]
public class playerGrounded : MonoBehaviour {

	public AudioClip step;
	public AudioClip jump;
	public bool isGrounded;

	public virtual void OnTriggerStay(Collider other){

		// The logic is the reverse of jumpStep: any collider that is not the player counts as
		// ground.
		if(other.tag == "Player")
		{
			isGrounded = false;
		}else
		{
			isGrounded = true;
		}
	}

	public virtual void  Update (){


		// move left and right
		if(Input.GetKeyDown("left") || Input.GetKeyDown("right"))
		{ 
			// GetKeyDown starts the steps only in the frame the key is pressed.
			if (!audio.isPlaying)
			{
			audio.clip = step;
			audio.Play ();
			}
		}
		
		if(Input.GetKeyUp("left") || Input.GetKeyUp("right"))
		{
			if (audio.isPlaying)
			{
			audio.clip = step;
			audio.Stop ();
			}
		}
		

		if (Input.GetKeyDown("space"))
		{
			//Check to see if you just pressed the Jump button
			//Play sound effect
			AudioSource.PlayClipAtPoint(jump, transform.position);
			
		}

	}

	public virtual void Main(){}
}
