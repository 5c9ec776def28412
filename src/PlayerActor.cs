/*
 * Each time it is enabled, puts the object at local (18, 0, -5) and moves it left by speed per
 * second. Once it is below local x 7 it also rises 0.01 each frame, and it deactivates itself at
 * local x 2.
 */
using UnityEngine;

public class PlayerActor : MonoBehaviour
{
    public float speed;
    private void OnEnable()
    {
        transform.localPosition = new Vector3(18f, 0, -5f);
    }


    // Update is called once per frame
    void Update()
    {
        if (transform.localPosition.x >= 7)
        {
            transform.Translate(-speed * Time.deltaTime, 0, 0);
        }
        else
            transform.Translate(-speed * Time.deltaTime, 0.01f, 0);

        if (transform.localPosition.x <= 2f)
            gameObject.SetActive(false);



    }
}
