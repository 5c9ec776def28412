/*
 * Places the object at a pixel Position converted to world space, measured from the top or right
 * edge when those flags are set, and optionally keeps its current x or y.
 */
using UnityEngine;

public class ScreenToWorld_Poser : MonoBehaviour
{
    public Vector2 Position;
    public bool Top;
    public bool Right; 
    public bool KeepX, KeepY;

    Vector3 oldPos;

    void Start()
    {
        OnEnable();
    }
	void OnEnable ()
    {
        oldPos = transform.position;

        if (Top)
        {
            Position = new Vector3(Position.x, Screen.height - Position.y);
            // Top and Right are cleared after use, so later OnEnable calls, including the one from
            // Start, don't mirror Position a second time.
            Top = false;
        }

        if (Right)
        {
            Position = new Vector2(Screen.width - Position.x, Position.y);
            Right = false;
        }
        
        Vector3 pos = Camera.main.ScreenToWorldPoint(Position);

        if (KeepX)
        {
            pos = new Vector3(oldPos.x, pos.y);
        }

        if (KeepY)
        {
            pos = new Vector3(pos.x, oldPos.y);
        }

        transform.position = new Vector3(pos.x, pos.y, transform.position.z);

    }
}
