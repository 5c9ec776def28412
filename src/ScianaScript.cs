using UnityEngine;

public class ScianaScript : MonoBehaviour
{
    // The tracks' speed (LoopingTrack), so the wall keeps pace with the lifts.
    public float speed = 5.0f;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public bool Moving;
    public float step;

    public void StartMove()
    {
        StartPos = transform.position;
        DestPos = new Vector3(StartPos.x + 2f, StartPos.y, StartPos.z);
        Moving = true;
    }

    void Update()
    {
        if (Moving)
        {
            if (transform.position.x != DestPos.x)
            {
                step += Time.deltaTime * speed;
                transform.position = Vector3.MoveTowards(StartPos, DestPos, step);
            }
            else
            {
                Moving = false;
                step = 0.0f;

                // Past x 6 the tracks wrap to the front, so the part has left the row.
                if (transform.position.x > 6)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
