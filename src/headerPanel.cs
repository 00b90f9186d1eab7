/*
 * Shows the saved coin count and player name in a header panel, reading and writing both through
 * PlayerPrefs. Start seeds a default name the first time, and editName stores whatever the input
 * field holds.
 */
using UnityEngine;
using UnityEngine.UI;
public class headerPanel : MonoBehaviour
{
    public Text headerCoinText;
    public InputField nameInputs;
	// Use this for initialization
	void Start () {
        transform.Find("you/Text").gameObject.GetComponent<Text>().text = "名字";
        show_coins();

        // Stores the default name only on first run, so later reads find a saved key.
        if (!PlayerPrefs.HasKey("player_name"))
        {
            PlayerPrefs.SetString("player_name","名字");
        }
        nameInputs.text = PlayerPrefs.GetString("player_name", "名字");

    }
    public void show_coins()
    {
        int coins = PlayerPrefs.GetInt("Reward_Coins", 0);
        headerCoinText.text = coins.ToString();
    }

    public void editName()
    {
        PlayerPrefs.SetString("player_name", nameInputs.text);
        nameInputs.text = PlayerPrefs.GetString("player_name", "名字");
        if (nameInputs.text == null)
        {
            transform.Find("you/Text").gameObject.GetComponent<Text>().text = "名字";

        }
    }
}
