using UnityEngine;

public class FPS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Draws the frame rate in red in the top-right corner, with the font scaled to 6% of screen
    /// height.
    /// </summary>
    void OnGUI() {
        GUIStyle style = new GUIStyle();
        // Taken from one frame's delta, so the value is instantaneous and jumps around.
        float FPS = 1.0f/Time.deltaTime;

        Rect rect = new Rect(0,0,Screen.width,Screen.height);

        style.alignment = TextAnchor.UpperRight;
        style.fontSize = (int)(Screen.height *0.06);
        style.normal.textColor = new Color(1,0,0,1);
        string text = string.Format("{0:0.} fps", FPS);
        GUI.Label(rect, text, style);
    }
}
