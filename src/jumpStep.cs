using UnityEngine;

[System.Serializable]
public class jumpStep : MonoBehaviour {

	public AudioClip step;
	public AudioClip jump;
	public bool isGrounded;

	public virtual void OnTriggerStay(Collider other){

		// Any other collider overlapping in the same frame can set this back to false, depending
		// on call order.
		if(other.tag == "platform")
		{
			isGrounded = true;
		}else
		{
			isGrounded = false;
		}
	}

	// Stay stops when nothing overlaps, so leaving the platform is marked here.
	public virtual void OnTriggerExit(Collider other){
		if(other.tag == "platform")
		{
			isGrounded = false;
		}
	}

	// Update is called once per frame
	 public virtual void  Update (){

		if (isGrounded) {
		// move left and right
			if(Input.GetKey("left") || Input.GetKey("right"))
			{ 
				// The clip is restarted only when it has finished, so holding a key loops
				// footsteps without overlapping.
				if (!audio.isPlaying)
				{
			audio.clip = step;
			audio.Play ();
		}
			}
			

		}
		
		else {
			// Leaving the platform stops the steps at once.
			audio.clip = step;
			audio.Stop ();
		}
		
		// Releasing a direction key stops the steps even while still grounded.
		if(Input.GetKeyUp("left") || Input.GetKeyUp("right"))
		{
			if (audio.isPlaying)
			{
			audio.clip = step;
			audio.Stop ();
			}
		}
		
	// The jump sound plays on any Space press, grounded or not.
	if (Input.GetKeyDown("space"))
		{
			//Check to see if you just pressed the Jump button
			//Play sound effect
			AudioSource.PlayClipAtPoint(jump, transform.position);
			
		}

	}

	public virtual void Main(){}
}
