/*
 * Moves a minion straight toward the player at speed units per second. The player's attack
 * collider destroys it on contact, while the player's body collider kills the player unless the
 * controller's Attacking flag is set.
 */
using UnityEngine;

public class Minion : MonoBehaviour
{
    // Set by MinionGenerator right after Instantiate.
    public GameObject Player;
    public float speed = 1.0f;
    GameControllerScript gameScript;

    void Start()
    {
        gameScript = GameObject.Find("GameController").GetComponent<GameControllerScript>();
    }

    void Update()
    {
        // MoveTowards never overshoots, so the minion stops on the player's position rather than
        // passing it.
        transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D Col)
    {
        // localCols[2] is the player's attack hitbox, localCols[1] its body.
        if (Col == Player.GetComponent<PlayerScript>().localCols[2])
        {
            Destroy(gameObject);
        }
        else if (Col == Player.GetComponent<PlayerScript>().localCols[1] && !gameScript.Attacking)
        {
            Player.GetComponent<PlayerScript>().Die();
        }
    }
}
