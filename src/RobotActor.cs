/*
 * When enabled, puts the object at local (15, 1, -3) and moves it left by speed per second. It
 * deactivates at local x -10, so enabling it again starts the pass over.
 */
using UnityEngine;

public class RobotActor : MonoBehaviour
{
    public float speed;

    private void OnEnable()
    {
        transform.localPosition = new Vector3(15f, 1, -3);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(-speed * Time.deltaTime, 0, 0);
        if (transform.localPosition.x <= -10f)
            gameObject.SetActive(false);
    }
}
