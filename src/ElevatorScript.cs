/*
 * Moves an elevator up and down between MinHeight and MaxHeight, reversing whenever it passes
 * either bound. Start must set gameScript before calling Reset, because Reset reads the
 * controller's score and its reference elevator. Reset picks a new speed and height and sets a
 * direction opposite to that reference elevator. Start then flips the direction again for odd
 * sibling indices, and parks and disables the elevator at index 4. Update applies the movement
 * each frame.
 */
using UnityEngine;


public class ElevatorScript : MonoBehaviour {
	public float Speed;
	public Vector3 movement;
	GameControllerScript gameScript;
	public float MaxHeight = 3.8f;
	public float MinHeight = -4.3f;
	public void Start ()
	{
		gameScript = GameObject.Find("GameController").GetComponent<GameControllerScript>();
		Reset();
		if(this.transform.parent.GetSiblingIndex() % 2 == 1)
		{
			Speed = - Speed;
		}
		if(this.transform.parent.GetSiblingIndex() == 4)
        {
			transform.localPosition = new Vector3(0,0,-1);
			GetComponent<BrokenElevator>().enabled=false;
			this.enabled = false;
        }
	}

	public void Reset()
	{

		GetComponent<BrokenElevator>().enabled=false;
		GetComponentInChildren<Animation>().Stop();
		transform.GetChild(0).eulerAngles = new Vector3(0,0,0);
		// Speed is randomized here on every Reset, so any speed set in the Inspector is
		// overwritten.
		transform.GetChild(0).GetChild(0).GetComponent<RandomPeopleInElevator>().RandomizePeople();
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
		Speed  = Random.Range(3.4f,4f);

		GameObject ele = gameScript.transform.GetChild(1).GetChild(0).gameObject;
		// The new height lies between 0 and minus the reference elevator's height; with a
		// reference y of 2, it lands between -2 and 0.
		transform.localPosition = new Vector3(transform.localPosition.x,- ele.transform.localPosition.y*Random.value,transform.localPosition.z);


		// This makes the elevator travel opposite to the reference. If the reference has speed 3.8
		// and this one draws 3.6, it becomes -3.6.
		if(ele.GetComponent<ElevatorScript>().Speed > 0)
		{
			if(Speed > 0)
			{
				Speed = - Speed;
			}
		}else
		{
			if(Speed < 0)
			{
				Speed = - Speed;
			}
		}

		movement = new Vector3(0,Speed*Time.deltaTime,0);

		// There is a 7.5% chance of a stuck elevator, and only once the score exceeds 10;
		// otherwise the effect is switched off.
		if(Random.value < (0.075f) && gameScript.Score > 10)
		{
			GetComponent<StuckElevator>().enabled=true;
		}else{
			GetComponent<StuckElevator>().enabled=false;
		}



	}



	// Update is called once per frame
	void Update () {
		movement = new Vector3(0,Speed*Time.deltaTime,0);

		transform.Translate(movement);

		if (transform.localPosition.y > MaxHeight)
		{
			// The 0.2 nudge puts it back inside the range, so the next frame does not flip the
			// direction again.
			transform.Translate(0,-.2f,0);
			Speed = - Speed;
		}

		if (transform.localPosition.y < MinHeight)
		{
			transform.Translate(0,.2f,0);
			Speed = - Speed;
		}

	}
}
