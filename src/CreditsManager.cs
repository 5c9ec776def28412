/*
 * Keeps the player's credits in PlayerPrefs under "Credits" and mirrors them into one Text held
 * statically. addCredits saves at once and refreshes that text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsManager : MonoBehaviour
{
    static Text creditsText;

    void Awake()
    {
        // Set in Awake: GameControllerScript.Start calls updateText, maybe before this Start.
        creditsText = GetComponent<Text>();
    }

    public static int getCredits()
    {
        // GetInt returns 0 while no credits have been stored.
        return PlayerPrefs.GetInt("Credits");
    }

    public static void addCredits(int amount)
    {
        PlayerPrefs.SetInt("Credits", getCredits() + amount);
        PlayerPrefs.Save();
        updateText();
    }

    public static void updateText()
    {
        creditsText.text = getCredits().ToString();
    }
}
