using UnityEngine;

[System.Serializable]
public class EnemyLight : MonoBehaviour {
	public GameObject enemy;	//enemy object
	// Use this for initialization
	public virtual void Start (){
		//sets lighto colour
		light.color = Color.red;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Red while hostile, blue while friendly. The enemy object must carry an Enemy component.
		if(((Enemy)enemy.GetComponent(typeof(Enemy))).friend == true)	//if enemy is friendly
			light.color = Color.blue;
		else if (((Enemy)enemy.GetComponent(typeof(Enemy))).friend == false)	// if enemy is not friendly
			light.color = Color.red;
	}
}
