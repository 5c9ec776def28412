/*
 * Plays the intro: the StartScene animation and a particle effect run while this object slides
 * from x = -9 to -1. On arrival it sets GameActive on the GameControllerScript of the same object,
 * and the player is switched on after 2/0.7 seconds. A touch or the left arrow, once step passes
 * 0.05, skips ahead: the object jumps to the end, the animator jumps to 5.1 s, and the player and
 * game start five frame-lengths later.
 */
using UnityEngine;

public class Cutscene : MonoBehaviour
{
    public bool Moving;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public float step;
    public float speed;

    public Animator cutsceneAnimator;
    public GameObject player;
    public ParticleSystem screamRobot;

    public void StartCutscene()
    {
        cutsceneAnimator.enabled = true;
        cutsceneAnimator.SetTime(0d);
        cutsceneAnimator.Play("StartScene");

        screamRobot.Play();
        Invoke("EnablePlayer", 2f/0.7f);
        transform.position = new Vector3(-9, 0, 0);
        StartPos = new Vector3(-9, 0, 0);
        DestPos = new Vector3(-1, 0, 0);
        Moving = true;
    }
	void Update ()
    {
        if (Input.touchCount > 0 || Input.GetKey(KeyCode.LeftArrow))
        {
            if (Moving && step > 0.05f)
            {
                SkipIntro();
            }
        }

        if (Moving)
        {
            // MoveTowards with a growing step lands exactly on x = -1, which is what ends this
            // exact-inequality test.
            if (transform.position.x != DestPos.x)
            {
                step += Time.deltaTime * speed;
                transform.position = Vector3.MoveTowards(StartPos, new Vector3(-1, 0, StartPos.z), step);
            }
            else
            {
                Moving = false;
                step = 0;
                GetComponent<GameControllerScript>().GameActive = true;
            }
        }
	}

    void EnablePlayer()
    {
        player.SetActive(true);
    }

    void SkipIntropart2()
    {
        player.SetActive(true);
        GetComponent<GameControllerScript>().GameActive = true;
    }

    void SkipIntro()
    {
        Moving = false;
        transform.position = DestPos;
        cutsceneAnimator.enabled = true;
        cutsceneAnimator.SetTime(5.1f);
        screamRobot.Stop();
        step = 0;
        Invoke("SkipIntropart2", Time.deltaTime * 5);
    }
}
