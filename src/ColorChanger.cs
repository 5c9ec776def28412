/*
 * Colours a shop card every frame. It uses the active colour when the card's sibling index equals
 * the parent ShopController's ChosenCostume, and the inactive colour otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChanger : MonoBehaviour
{
    // Set by RollScript: bright for owned costumes, dark for the rest.
    public Color ActiveColor;
    public Color InActiveColor;
    ShopController shopController;

    void Start()
    {
        shopController = GetComponentInParent<ShopController>();
    }

    void Update()
    {
        if (transform.GetSiblingIndex() == shopController.ChosenCostume)
        {
            GetComponent<Image>().color = ActiveColor;
        }
        else
        {
            GetComponent<Image>().color = InActiveColor;
        }
    }
}
