/*
 * Fades a sprite and two nested child sprites to one of three palettes (Blue, Violet, Green).
 * Change records the current colours and picks a target, and Update lerps all three colours toward
 * it.
 */
using UnityEngine;

public class ChangeBGColor : MonoBehaviour
{
    public Color[] StartColor;
    public Color[] DestPos;
    public Color[] Blue;
    public Color[] Violet;
    public Color[] Green;

    public bool FirstTouch = true;
    public bool Changing;
    public float speed = 5;
    public float step;
    int colorindex;

    void Start()
    {
    }

    public void Change()
    {
        // Truncating Random.Range(0f, 2.5f) gives 0, 1 or 2, and 2 comes up less often because it
        // only covers 2 to 2.5.
        colorindex = (int)Random.Range(0f, 2.5f);
        switch (colorindex)
        {
            case 0:
                DestPos = Blue;
                break;

            case 1:
                DestPos = Violet;
                break;

            case 2:
                DestPos = Green;
                break;
                
        }


        StartColor[0] = GetComponent<SpriteRenderer>().color;
        StartColor[1] = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
        StartColor[2] = transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color;
        // If the picked palette's first colour equals the current one, Change calls itself again
        // until another palette comes up. Only the first of the three colours is compared.
        if (StartColor[0] == DestPos[0])
        {
            Change();
        }
        else
        {
            Changing = true;
        }
    }

    //	 Update is called once per frame
    void Update ()
    {
        if (Changing)
        {
            if (step < 1f)
            {
                // With speed 5, step reaches 1 after about 0.2 seconds, and Color.Lerp clamps any
                // overshoot on the last frame.
                step += Time.deltaTime * speed;
                GetComponent<SpriteRenderer>().color = Color.Lerp(StartColor[0], DestPos[0], step);
                transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.Lerp(StartColor[1], DestPos[1], step);
                transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = Color.Lerp(StartColor[2], DestPos[2], step);
                
            }
            else
            {
                Changing = false;
                step = 0;
            }
        }
    }
}
