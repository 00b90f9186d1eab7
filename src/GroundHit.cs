/*
 * Logs a debug message whenever another collider enters this object's trigger.
 */
using UnityEngine;

public class GroundHit : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		Debug.Log ("in trigger");
	}
}
