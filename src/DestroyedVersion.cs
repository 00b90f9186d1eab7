/*
 * Destroys its own GameObject five seconds after Start runs.
 */
using UnityEngine;

public class DestroyedVersion : MonoBehaviour {
    void Start () {
        Destroy(gameObject, 5);	
	}
}
