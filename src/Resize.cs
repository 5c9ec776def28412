/*
 * Scales the sprite so its width matches the visible width of the orthographic main camera. Height
 * gets the same factor, so the sprite keeps its proportions.
 */
using UnityEngine;

public class Resize : MonoBehaviour
{

    void Start()
    {
        SpriteRenderer sr = this.GetComponent<SpriteRenderer>();

        float height = Camera.main.orthographicSize * 2; // wysokość widocznego obszaru
        float width = height / Screen.height * Screen.width;

        transform.localScale = new Vector3(width / sr.sprite.bounds.size.x, width / sr.sprite.bounds.size.x, 1.0f);
    }

    void Update()
    {
    }
}
