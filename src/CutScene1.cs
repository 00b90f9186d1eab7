/*
 * After five seconds, switches the view from the plane camera to the player camera and swaps the
 * visible jet from jet1 to jet2.
 */
using System.Collections;
using UnityEngine;

public class CutScene1 : MonoBehaviour {
    public Camera cameraPlane;
    public Camera cameraPlayer;
    public GameObject jet1;
    public GameObject jet2;
	void Start () {
        StartCoroutine("CamPlayerShow");
	}
    IEnumerator CamPlayerShow()
    {
        yield return new WaitForSeconds(5);

        cameraPlayer.gameObject.SetActive(true);
        cameraPlane.gameObject.SetActive(false);
        jet1.SetActive(false);
        jet2.SetActive(true);
    }

}
