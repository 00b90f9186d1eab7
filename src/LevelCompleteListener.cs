/*
 * Shows the stars earned on the level just finished (stored "CLevel" minus one) and raises the
 * saved completed-level count if that level is higher.
 */
using UnityEngine;

public class LevelCompleteListener : MonoBehaviour
{
    public GameObject[] stars;
    // Start is called before the first frame update
    void Start()
    {

        Debug.Log("stars representation of level no " + (PlayerPrefs.GetInt("CLevel") - 1));
        for (int i = 0; i < GameConstants.getStars(PlayerPrefs.GetInt("CLevel") - 1); i++)
        {
            // Child 0 of each star is its lit image; stars needs at least as many entries as
            // getStars returns.
            stars[i].transform.GetChild(0).gameObject.SetActive(true);
        }
        // The saved count only ever grows and reads as 0 until first set.
        if (PlayerPrefs.GetInt("CLevel") - 1 > PlayerPrefs.GetInt("ttlLevelsCmp",0))
        {
            PlayerPrefs.SetInt("ttlLevelsCmp", PlayerPrefs.GetInt("CLevel") - 1);
            PlayerPrefs.Save();
        }
        Debug.Log("ttl levels completed"+PlayerPrefs.GetInt("ttlLevelsCmp",0));
    }

   
}
