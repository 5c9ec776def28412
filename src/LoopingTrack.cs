/*
 * Slides this segment sideways along its local x axis after StartMove, animating in Update until
 * it lands. On arrival it reparents the object named MinionGenerator under the first child of this
 * object's parent and re-enables the child elevator's ElevatorScript. A segment that has gone far
 * enough right is wrapped back to the left end, which reattaches the player and resets the
 * elevator.
 */
using UnityEngine;

public class LoopingTrack : MonoBehaviour {

    public float JumpDistance;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public bool Moving;
    public float step;
    public GameObject Boss;
    public PlayerScript player;
    private GameControllerScript GameController;
    private GameObject ChildElevator;
    public float speed = 5.0f;
    public bool FirstTouch = true;
    // Use this for initialization
    void Start () {
        GameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
        ChildElevator = transform.GetChild(0).gameObject;

    }

    /// <summary>
    /// Stores the jump and its target and sets Moving so that Update animates the move. step is
    /// zero here only because the arrival branch clears it after every move.
    /// </summary>
    public void StartMove(float jump)
    {
        JumpDistance = jump;
        StartPos = transform.localPosition;
        DestPos = new Vector3(StartPos.x + jump, StartPos.y, StartPos.z);
        Moving = true;
        GetComponentInParent<AudioController>().PlayJump();    
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Moving)
        {
            if (transform.localPosition.x != DestPos.x)
            {
                // step is the total distance covered since StartPos, so MoveTowards from the fixed
                // StartPos clamps exactly onto the target. With speed 5 and a jump of 2, the
                // segment lands after 0.4 seconds.
                step += Time.deltaTime * speed;
                transform.localPosition = Vector3.MoveTowards(StartPos, new Vector3(StartPos.x + JumpDistance, 0.9f, StartPos.z), step);
            }
            else
            {
                if(GameObject.Find("MinionGenerator"))
                {
                    GameObject.Find("MinionGenerator").transform.SetParent(transform.parent.GetChild(0));
                }
                

                Moving = false;
                step = 0.0f;

                if (!ChildElevator.GetComponent<ElevatorScript>().enabled)
                {
                    ChildElevator.GetComponent<ElevatorScript>().enabled = true;
                }
                

                if (transform.GetSiblingIndex() >= 4)
                {
                    // A segment at sibling index 4 or above with x of 6 or more becomes the first
                    // sibling and is shifted left by 12, so x 7 becomes -5.
                    if (transform.localPosition.x >= 6)
                        {

                        transform.SetAsFirstSibling();
                        transform.localPosition = new Vector3(-6f + (transform.localPosition.x - 6), transform.localPosition.y, transform.localPosition.z);
                        player.Attach();
                        transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
                        ChildElevator.SetActive(true);
                        ChildElevator.GetComponent<ElevatorScript>().enabled = true;
                        ChildElevator.GetComponent<ElevatorScript>().Reset();

                    }
                }
            }
        }
    }
}
