/*
 * Places the object at a screen position converted to world space. The position is either
 * fractions of the screen size (Percent) or pixels measured from a chosen corner (Pixel). It can
 * keep the current x or y, and it always keeps the object's own z. keepUpdated runs the placement
 * again every frame.
 */
using UnityEngine;

public class PositionOnScreen : MonoBehaviour
{
    public enum Mode
    {
        Percent,
        Pixel
    }

    public Mode mode;

    public bool keepUpdated = false;

    public bool keepHorizontalPosition = false;
    public bool KeepVerticalPosition = false;

    public enum PivotHorizontal
    {
        Left,
        Right
    }
    public PivotHorizontal horizontal;

    public enum PivotVertical
    {
        Bottom,
        Top
    }
    public PivotVertical vertical;

    public Vector2 positionOnScreen;

    void OnEnable()
    {
        if (mode == Mode.Percent)
        {
            // In Percent mode (0.5, 0.5) is the screen centre, e.g. pixel (960, 540) on a
            // 1920×1080 screen.
            Vector3 position = new Vector3(positionOnScreen.x * Screen.width, positionOnScreen.y * Screen.height, transform.position.z); 

            position = Camera.main.ScreenToWorldPoint(position);

            if (keepHorizontalPosition)
            {
                position = new Vector3(transform.position.x, position.y, position.z);
            }

            if (KeepVerticalPosition)
            {
                position = new Vector3(position.x, transform.position.y, position.z);
            }

            position = new Vector3(position.x, position.y, transform.position.z);

            transform.position = position;
        }
        else if (mode == Mode.Pixel)
        {
            Vector3 position = positionOnScreen;

            // Pivots measure from the right or top edge: x = 20 with Right on a 1080-pixel-wide
            // screen gives pixel 1060.
            if (horizontal == PivotHorizontal.Right)
            {
                position = new Vector3(Screen.width - position.x, position.y, position.z);
            }
            if (vertical == PivotVertical.Top)
            {
                position = new Vector3(position.x, Screen.height - position.y, position.z);
            }

            position = Camera.main.ScreenToWorldPoint(position);

            if (keepHorizontalPosition)
            {
                position = new Vector3(transform.position.x, position.y, position.z);
            }

            if (KeepVerticalPosition)
            {
                position = new Vector3(position.x, transform.position.y, position.z);
            }

            position = new Vector3(position.x, position.y, transform.position.z);

            transform.position = position;
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (keepUpdated)
        {
            OnEnable();
        }
	}
}
