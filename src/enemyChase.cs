/*
 * A component with no behavior beyond an empty Main method.
 */
using UnityEngine;

[System.Serializable]
public class enemyChase : MonoBehaviour {

	public virtual void Main(){}
}
