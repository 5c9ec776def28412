/*
 * Slides a row of shop cards sideways, 1.5 anchored units per item. On enable it spaces the
 * children 1.5 apart and offsets the row so the card at IAPShopController's ChosenItem sits at x
 * 0; MoveForward and MoveBackward shift the target, and Update moves there, snaps and asks the
 * controller to refresh the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPRollScript : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Target anchored position; each Move call shifts it 1.5 more, so quick repeated calls add up.
    /// </summary>
    Vector3 DestPos;
    bool MovingForward;
    bool MovingBackward;
    IAPShopController IAPShopController;
    int ChosenCostume;
    // Use this for initialization
    void Start()
    {
    }
    public void OnEnable()
    {
        IAPShopController = GameObject.Find("IAPshop").GetComponent<IAPShopController>();
        ChosenCostume = IAPShopController.ChosenItem;
        // ChosenItem 2 gives x -3, cancelling child 2's x of 3.
        GetComponent<RectTransform>().anchoredPosition = new Vector3(-ChosenCostume * 1.5f, 0f, 0f);
        DestPos = GetComponent<RectTransform>().anchoredPosition;
        for (int i = 0; i < transform.childCount; i++)
        {
            Vector3 OldPos = transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition;
            transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector3(i*1.5f, OldPos.y, OldPos.z);
        }
    }

    public void MoveForward()
    {
        MovingForward = true;
        DestPos = new Vector3(DestPos.x - 1.5f, DestPos.y, DestPos.z);
    }

    public void MoveBackward()
    {
        MovingBackward = true;
        DestPos = new Vector3(DestPos.x + 1.5f, DestPos.y, DestPos.z);
    }

    // Update is called once per frame
    void Update()
    {
        if(MovingForward)
        {
            // Once x reaches or passes the target, snapping removes the last frame's overshoot.
            if(GetComponent<RectTransform>().anchoredPosition.x > DestPos.x)
            {
                transform.Translate(-Time.deltaTime * speed, 0f, 0f);
            }
            else
            {
                MovingForward = false;
                GetComponent<RectTransform>().anchoredPosition = DestPos;
                IAPShopController.UpdateCard();
            }
        }
        if (MovingBackward)
        {
            if (GetComponent<RectTransform>().anchoredPosition.x < DestPos.x)
            {
                transform.Translate(Time.deltaTime * speed, 0f, 0f);
            }
            else
            {
                MovingBackward = false;
                GetComponent<RectTransform>().anchoredPosition = DestPos;
                IAPShopController.UpdateCard();
            }
        }
    }
}
