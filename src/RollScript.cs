/*
 * Runs the shop's costume carousel. On enable it lays the children out 1.2 units apart, colours
 * each one by whether PlayerPrefs marks its costume as bought, and shows the matching Wait pose.
 * It then shifts the strip so ShopController's chosen costume sits at x = 0. MoveForward and
 * MoveBackward move the target by one slot, and Update slides the strip there and calls
 * ShopController.UpdateCard on arrival.
 */
using UnityEngine;
using UnityEngine.UI;


public class RollScript : MonoBehaviour
{
    public float speed;
    Vector3 DestPos;
    bool MovingForward;
    bool MovingBackward;
    ShopController ShopController;
    int ChosenCostume;

    void Start()
    {
        
    }

    public void OnEnable()
    {
        ShopController = GameObject.Find("Shop").GetComponent<ShopController>();
        ChosenCostume = ShopController.ChosenCostume;




        // Each slot is 1.2 wide, e.g. costume 3 puts the strip at x = -3.6 so child 3, placed at
        // 3.6, lines up with the origin.
        GetComponent<RectTransform>().anchoredPosition = new Vector3(-ChosenCostume * 1.2f, 0, 0);
        DestPos = GetComponent<RectTransform>().anchoredPosition;

        for (int i = 0; i < transform.childCount; i++)
        {
            // A costume counts as owned when the key "Costume" plus its index holds "bought".
            // Owned costumes are drawn in white, the rest as a dark silhouette.
            if (PlayerPrefs.GetString("Costume" + i.ToString()) == "bought")
            {
                transform.GetChild(i).GetComponent<ColorChanger>().InActiveColor = new Color(1f, 1f, 1f, 0.2f);
                transform.GetChild(i).GetComponent<ColorChanger>().ActiveColor = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                transform.GetChild(i).GetComponent<ColorChanger>().InActiveColor = new Color(0f, 0f, 0f, 0.1f);
                transform.GetChild(i).GetComponent<ColorChanger>().ActiveColor = new Color(0f, 0f, 0f, 0.4f);
            }

            Vector3 OldPos = transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition;
            transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector3(i * 1.2f, OldPos.y, OldPos.z);
            transform.GetChild(i).GetComponent<Image>().overrideSprite = ShopController.Player.Poses[i].Wait;
        }
    }

    public void MoveForward()
    {
        MovingForward = true;
        // Calls stack: each one moves the target a further slot from the previous target, not from
        // the current position.
        DestPos = new Vector3(DestPos.x - 1.2f, DestPos.y, DestPos.z); 
    }
    public void MoveBackward()
    {
        MovingBackward = true;
        DestPos = new Vector3(DestPos.x + 1.2f, DestPos.y, DestPos.z); 
    }

    void Update()
    {
        if (MovingForward)
        {
            if (GetComponent<RectTransform>().anchoredPosition.x > DestPos.x)
            {
                // The strip moves with Translate while the test reads anchoredPosition, and the
                // snap to DestPos on arrival removes any overshoot.
                transform.Translate(-Time.deltaTime * speed, 0, 0);
            }
            else
            {
                MovingForward = false;
                GetComponent<RectTransform>().anchoredPosition = DestPos;
                ShopController.UpdateCard();
            }
        }

        if (MovingBackward)
        {
            if (GetComponent<RectTransform>().anchoredPosition.x < DestPos.x)
            {
                transform.Translate(Time.deltaTime * speed, 0, 0);
            }
            else
            {
                MovingBackward = false;
                GetComponent<RectTransform>().anchoredPosition = DestPos;
                ShopController.UpdateCard();
            }
        }
    }
}
