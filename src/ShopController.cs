/*
 * Runs a costume shop over Player.Poses, showing one entry at a time chosen by ChosenCostume: its
 * name, its price, a Buy or Select button depending on ownership, and arrows hidden at either end
 * of the list. Each time the shop is enabled, the index returns to the costume saved under
 * "WybranyCiuch". Next and Previous move the index in step with the RollScript. Buy takes the
 * price through CreditsManager and marks the costume under "Costume" plus the index, and Select
 * saves the index as worn.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
    public int ChosenCostume;
    // The player's poses are the costumes.
    public PlayerAnimator Player;
    public Text infoName;
    public Text infoPrize;
    public GameObject BuyButton;
    public GameObject SelectButton;
    public GameObject NextButton;
    public GameObject PreviousButton;

    public RollScript Roll;
    AudioController audioController;

    void Start()
    {
        audioController = GameObject.Find("GameController").GetComponent<AudioController>();
    }

    void OnEnable()
    {
        // The shop opens on the costume being worn.
        ChosenCostume = PlayerPrefs.GetInt("WybranyCiuch");
        UpdateCard();
    }

    public void UpdateCard()
    {
        infoName.text = Player.Poses[ChosenCostume].Name;
        infoPrize.text = Player.Poses[ChosenCostume].Prize.ToString();
        BuyButton.SetActive(!IsOwned());
        SelectButton.SetActive(IsOwned());
        UpdateArrows();
    }

    void UpdateArrows()
    {
        NextButton.SetActive(true);
        PreviousButton.SetActive(true);
        // With 5 poses the last index is 4, so Next hides at 4 and Previous at 0. Both arrows are
        // shown first, so leaving an end shows them again.
        if (ChosenCostume >= Player.Poses.Length - 1)
        {
            NextButton.SetActive(false);
        }
        if (ChosenCostume <= 0)
        {
            PreviousButton.SetActive(false);
        }
    }

    bool IsOwned()
    {
        // Free costumes are owned from the start.
        return Player.Poses[ChosenCostume].Prize == 0 || PlayerPrefs.GetString("Costume" + ChosenCostume) == "bought";
    }

    public void Previous()
    {
        ChosenCostume--;
        UpdateArrows();
        Roll.MoveBackward();
    }

    public void Next()
    {
        ChosenCostume++;
        UpdateArrows();
        Roll.MoveForward();
    }

    public void Buy()
    {
        int prize = Player.Poses[ChosenCostume].Prize;
        // Credits equal to the price are enough: 50 credits buy a 50 costume and leave 0.
        if (CreditsManager.getCredits() >= prize)
        {
            CreditsManager.addCredits(-prize);
            // This is the key and value IsOwned reads. Saving at once keeps the purchase if the
            // game quits.
            PlayerPrefs.SetString("Costume" + ChosenCostume, "bought");
            PlayerPrefs.Save();
            audioController.Menu_Buy();
            UpdateCard();
            // Redraws the cards so the bought one turns bright.
            Roll.OnEnable();
        }
        else
        {
            audioController.Menu_PayNoFounds();
        }
    }

    public void Select()
    {
        // The player wears it from its next appearance (PlayerAnimator.OnEnable).
        if (IsOwned())
        {
            PlayerPrefs.SetInt("WybranyCiuch", ChosenCostume);
            PlayerPrefs.Save();
            audioController.Menu_Select();
        }
    }
}
