/*
 * Places this object 80 pixels below the screen bottom, offset -0.1 in local z per sibling index,
 * and slides it right by an amount scaled by that index. Move slides 0.03 per index, setting
 * startMove slides 2 per index, and Reset returns to the position saved in Start.
 */
using UnityEngine;

public class PerspectiveScript : MonoBehaviour
{
    public bool startMove = false;
    bool moving = false;
    Vector3 destPos;
    Vector3 StartPos;
    // Use this for initialization
    void Start()
    {
        Vector3 Top = Camera.main.ScreenToWorldPoint(new Vector3(0, -80f, 0));
        transform.Translate(0f, 0f, -0.1f * transform.GetSiblingIndex());
        transform.position = new Vector3(transform.position.x, Top.y, transform.position.z);
        StartPos = transform.localPosition;
    }

    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (startMove)
        {
            moving = true;
            // 0.04 * 50 = 2 units per index, e.g. index 3 goes 6 right.
            destPos = new Vector3(transform.position.x+0.04f*transform.GetSiblingIndex()*50f,transform.position.y,transform.position.z);
            startMove = false;
        }
        if (moving)
        {
            // Speed also scales with index, so Move takes 0.03/0.15 = 0.2 s for any index; index 0
            // stops on the first frame.
            transform.Translate(Time.deltaTime*0.15f*transform.GetSiblingIndex(),0,0);
            if (transform.position.x >= destPos.x)
            {
                moving = false;
                transform.position = destPos;
            }
        }
    }
    public void Move()
    {
        moving = true;
        destPos = new Vector3(transform.position.x + 0.03f * transform.GetSiblingIndex(), transform.position.y, transform.position.z);
        startMove = false;
    }
    public void Reset()
    {
        transform.localPosition = StartPos;
    }
}
