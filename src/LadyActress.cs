/*
 * Slides this object each frame toward local x 0.5 at one world unit per second. When it collides
 * with an object named "start (1)", it tells the parent EndCutscene to show the lady and destroys
 * itself.
 */
using UnityEngine;

public class LadyActress : MonoBehaviour
{
    private void Update()
    {
        if (transform.localPosition.x > 0.5f)
        {
            transform.position = new Vector3(transform.position.x - Time.deltaTime, transform.position.y, transform.position.z);
        }
        if (transform.localPosition.x < 0.5f)
        {
            transform.position = new Vector3(transform.position.x + Time.deltaTime, transform.position.y, transform.position.z);
        }
    }

    void OnCollisionEnter2D(Collision2D Col)
    {
        if(Col.gameObject.name == "start (1)")
        {
            Debug.Log("Tak! To ja!");
            Die();
        }
    }

    void Die()
    {
        GetComponentInParent<EndCutscene>().ShowLady();
        Destroy(gameObject);
    }

}
