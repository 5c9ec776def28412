/*
 * Destroys the object once its x scale is exactly 0.01.
 */
using UnityEngine;

public class DieIfSmall : MonoBehaviour
{

    void Update()
    {
        if (transform.localScale.x == 0.01f)
        {
            Destroy(gameObject);
        }
    }
}
