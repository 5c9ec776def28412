/*
 * Each StartMove call moves the object 3.7 units right along y -2.3, advancing speed units per
 * second. When a move ends at x 11.55 or beyond, the object wraps to local (-6.95, -2.3). If i,
 * the count of finished moves, is already 10 or more at that point, the object is deactivated
 * instead.
 */
using UnityEngine;

public class PrzeszkodaScript : MonoBehaviour
{
    public int i;
    public float speed;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public bool Moving;
    public float step;
    private GameObject GameController;

    private void Start()
    {
        GameController = GameObject.Find("GameController");
    }

    public void StartMove()
    {
        StartPos = transform.position;
        DestPos = new Vector3(StartPos.x + 3.7f, StartPos.y, StartPos.z);
        Moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Moving)
        {
            if (transform.position.x != DestPos.x)
            {
                step += Time.deltaTime * speed;
                // Always moves from StartPos, with step as the total distance so far. MoveTowards
                // lands exactly on the target x, so the inequality above ends the move. The y
                // value is forced to -2.3 whatever DestPos holds.
                transform.position = Vector3.MoveTowards(StartPos, new Vector3(StartPos.x + 3.7f, -2.3f, StartPos.z), step);
            }
            else
            {
                // Clearing Moving and step readies the object for the next StartMove. i grows on
                // every finished move, whether or not it wrapped.
                Moving = false;
                step = 0.0f;
                if (transform.position.x >= 11.55f)
                {
                    if (i >= 10 )
                    {
                        gameObject.SetActive(false);
                    }
                    else
                        transform.localPosition = new Vector3(-6.95f, -2.3f, 0);

                }

                i++;
            }
        }

    }
}
