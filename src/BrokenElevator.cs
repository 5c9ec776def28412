/*
 * Turns an elevator into a broken one. On enable it starts a small blue spark burst and clears a
 * child sprite. Brake plays an animation and, two seconds later, Fall switches to a bigger yellow
 * burst, turns off ElevatorScript and hands the body to physics so it drops. Update deactivates
 * the object once it is below y = -10.
 */
using UnityEngine;

public class BrokenElevator : MonoBehaviour
{
    public Color YellowSpark, BlueSpark;
    ParticleSystem Spark;

    AudioController audioController;
    void Start()
    {
        audioController = transform.parent.parent.GetComponent<AudioController>();
    }


    void OnEnable ()
    {
        Spark = transform.GetChild(0).GetChild(2).GetComponent<ParticleSystem>();
        Spark.gameObject.SetActive(true);
        Spark.startColor = BlueSpark;
        Spark.maxParticles = 5;
        Spark.emissionRate = 40;
        Spark.startSpeed = 2.2f;
        Spark.gameObject.SetActive(true);

        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
    }
    void OnDisable()
    {
        // Disabling re-enables the ElevatorScript that Fall turned off and drops any Fall still
        // scheduled by Brake, so a re-enabled elevator starts without a pending fall.
        GetComponent<ElevatorScript>().enabled = true;
        Spark.gameObject.SetActive(false);

        CancelInvoke();

    }
	
	void Update ()
    {
	    if (transform.position.y < -10)
        {
            gameObject.SetActive(false);
        }
	}

    public void Brake()
    {
        GetComponentInChildren<Animation>().Play();
        Invoke("Fall", 2);

    }

    public void Fall()
    {
        audioController.PlayElevatorFall();
        Spark.startColor = YellowSpark;
        Spark.maxParticles += 5;
        Spark.emissionRate += 40;
        Spark.startSpeed += 1;


        GetComponent<ElevatorScript>().enabled = false;

        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
}    
