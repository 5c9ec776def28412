/*
 * On enable moves kurwa to y 100000, scales the sprite to the camera's height, and after the child
 * audio clip's length restores kurwa, turns on GameController's sounds, shows pop-ups and destroys
 * itself.
 */
using UnityEngine;

public class IntroScript : MonoBehaviour
{

    void OnEnable()
    {
        kurwa.localPosition = new Vector3(0, 100000, 0);
        var sr = GetComponent<SpriteRenderer>();

        float height = Camera.main.orthographicSize * 2f;
        float width = height / Screen.height * Screen.width;
        // Camera height 10 over a 2-unit sprite gives scale 5.
        transform.localScale = new Vector3(height / sr.sprite.bounds.size.y, height / sr.sprite.bounds.size.y, 1);
        Invoke("Die", GetComponentInChildren<AudioSource>().clip.length);
    }
    void Die()
    {
        kurwa.localPosition = new Vector3(0, 0, 0);
        GameObject.Find("GameController").GetComponent<AudioController>().ActivateAllSounds();
        GameObject.Find("GameController").GetComponent<GameControllerScript>().ShowPopUps();
        Destroy(gameObject);
    }
    public Transform kurwa;
    public GameControllerScript gcs;
}
