/*
 * Picks the ground and prop textures for this run from a counter saved in PlayerPrefs, then runs
 * two coroutines at once: one loads scene "1" after 15 seconds, the other types three captions one
 * character at a time. Sound effects play only while the "Fx" preference is 0, which is also its
 * value when unset. skip lets the player leave early by loading the scene asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CutScene : MonoBehaviour
{
    public AudioClip helicopter;
    public AudioClip alphabet;
    public AudioSource helis;
    public Text txt;
    public Button btn;
    public Material[] envMaterials;
    public Texture[] props;
    public Texture[] ground;

    float delay = .1f;
    string firstText = "在敌机摧毁你的营地之前...";
    string secondText = "把它们全部击落...";
    string thirdText = "准备开始...";
    string currentText = string.Empty;
    int ttlEnv = 3;

    void Start()
    {
        btn.transform.Find("Image/Text").gameObject.GetComponent<Text>().text = "跳过";

        // Example: stored 2 applies ground[2] and props[2] and stores 3. The next start sees 3,
        // which is not below ttlEnv, so it resets to 0 and leaves the materials unchanged. Both
        // arrays need at least ttlEnv entries.
        if (PlayerPrefs.GetInt("env", 0) < ttlEnv)
        {
            envMaterials[0].mainTexture = ground[PlayerPrefs.GetInt("env", 0)];
            envMaterials[1].mainTexture = props[PlayerPrefs.GetInt("env", 0)];

            PlayerPrefs.SetInt("env", PlayerPrefs.GetInt("env", 0) + 1);
            PlayerPrefs.Save();

            Debug.Log("here" + PlayerPrefs.GetInt("env", 0));
        }
        else
        {
            PlayerPrefs.SetInt("env", 0);
            PlayerPrefs.Save();
        }

        // The 15-second timer does not wait for the captions, so the scene can load while text is
        // still typing.
        StartCoroutine(StartGame());
        StartCoroutine(ShowText());
        if (PlayerPrefs.GetInt("Fx") == 0)
            helis.PlayOneShot(helicopter);
    }

    public void skip()
    {
        // Stopping the first child's Animator freezes the cutscene while the scene loads in the
        // background.
        transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
        btn.gameObject.SetActive(false);
        txt.gameObject.SetActive(false);
        SceneManager.LoadSceneAsync("1");

    }
    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(15);

        SceneManager.LoadScene("1");
    }

    IEnumerator ShowText()
    {
        // Each step shows a one-character-longer prefix and waits delay (0.1 s), so a 10-character
        // caption takes about one second.
        for (int i = 0; i < firstText.Length; i++)
        {

            currentText = firstText.Substring(0, i + 1);
            txt.GetComponent<Text>().text = currentText;
            if (PlayerPrefs.GetInt("Fx") == 0)
                GetComponent<AudioSource>().PlayOneShot(alphabet);
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(1);
        // Only the field is cleared, so the previous caption stays on screen until the next loop
        // writes its first character.
        currentText = string.Empty;
        yield return new WaitForSeconds(1);

        for (int i = 0; i < secondText.Length; i++)
        {

            currentText = secondText.Substring(0, i + 1);
            txt.GetComponent<Text>().text = currentText;
            if (PlayerPrefs.GetInt("Fx") == 0)
                GetComponent<AudioSource>().PlayOneShot(alphabet);
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(1);
        currentText = string.Empty;
        yield return new WaitForSeconds(1);

        for (int i = 0; i < thirdText.Length; i++)
        {

            currentText = thirdText.Substring(0, i + 1);
            txt.GetComponent<Text>().text = currentText;
            if (PlayerPrefs.GetInt("Fx") == 0)
                GetComponent<AudioSource>().PlayOneShot(alphabet);
            yield return new WaitForSeconds(delay);
        }

    }
}
