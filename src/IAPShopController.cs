/*
 * Shop screen state: ChosenItem indexes items, and UpdateCard shows that item's credits and price
 * and hides the arrows at the ends. Next and Previous change the index, then start the
 * IAPRollScript slide, whose end calls UpdateCard; Buy invokes a method on IAPController named
 * from the item's credits.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

class IAPShopController : MonoBehaviour
{
    [Serializable]
    public class Item
    {
        public string id;
        public int price;
        public int credits;
    }

    public Item[] items;

    public int ChosenItem;
    public Text infoCredits;
    public Text infoPrice;
    public GameObject NextButton;
    public GameObject PreviousButton;

    public IAPRollScript Roll;
    public IAPController IAPcontroller;
    public Transform Backgrounds;

    void Update()
    {
    }

    private void OnEnable()
    {
        ChosenItem = 0;
        Backgrounds.position = new Vector3(Backgrounds.position.x, Backgrounds.position.y, -5f);
        UpdateCard();
    }

    void OnDisable()
    {
        Backgrounds.position = new Vector3(Backgrounds.position.x, Backgrounds.position.y, 10f);
    }

    public void UpdateCard()
    {
        // Pads to four digits, e.g. 500 becomes "0500".
        infoCredits.text = items[ChosenItem].credits.ToString("0000");
        infoPrice.text = items[ChosenItem].price.ToString()+"$";
        UpdateArrows();
        
    }

    void UpdateArrows()
    {
        NextButton.SetActive(true);
        PreviousButton.SetActive(true);
        if (ChosenItem >= items.Length-1)
        {
            NextButton.SetActive(false);
        }
        if (ChosenItem <= 0)
        {
            PreviousButton.SetActive(false);
        }
    }

    //ChangButtons

    public void Previous()
    {
        // No bounds check here; the arrows hidden by UpdateArrows keep the index inside items.
        ChosenItem--;
        UpdateArrows();
        Roll.MoveBackward();
    }
    public void Next()
    {
        ChosenItem++;
        UpdateArrows();
        Roll.MoveForward();
    }
    public void Buy()
    {
        // Credits 100 invokes "Buy_credits100", so IAPController needs a method of that exact
        // name.
        IAPcontroller.Invoke("Buy_credits" + items[ChosenItem].credits.ToString(), 0f);
    }
}
