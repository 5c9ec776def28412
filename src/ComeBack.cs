using UnityEngine;

public class ComeBack : MonoBehaviour
{
    public float speed = 5.0f;
    GameControllerScript gameScript;

    void Start()
    {
        gameScript = GameObject.Find("GameController").GetComponent<GameControllerScript>();
    }

    void OnEnable()
    {
        // Below the screen, yet above y -9 where PlayerScript takes the player riding it for fallen.
        transform.localPosition = new Vector3(0, -8.5f, -1);
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
    }

    void Update()
    {
        // Local 0, 0, -1 is where ElevatorScript.Start parks this lift.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(0, 0, -1), speed * Time.deltaTime);

        if (transform.localPosition.y >= 0)
        {
            gameScript.GameActive = true;
            enabled = false;
        }
    }
}
