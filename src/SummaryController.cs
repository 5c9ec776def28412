using UnityEngine;

public class SummaryController : MonoBehaviour
{
    public GameObject ContinueButton;
    // The same price the button passes to GameControllerScript.Continue.
    public int ContinuePrice;

    void OnEnable()
    {
        updateContinue();
    }

    public void updateContinue()
    {
        ContinueButton.SetActive(CreditsManager.getCredits() >= ContinuePrice);
    }
}
