/*
 * Drives a foreground car that repeatedly crosses the screen. OnEnable picks a sprite, spawns at x
 * -7 or mirrored to 7 with flipped scale and direction, and starts Loop. Update moves the car
 * sideways each frame. Loop waits, then reruns OnEnable and plays its sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForegroundCars : MonoBehaviour
{
    public Sprite[] Cars;
    public int CarIndex;
    public int speed;
    public Vector3 StartPos;
    public bool Moving;
    public Vector2 MinMax;
    public int Direction=1;

    private void OnEnable() {
        GetComponentInChildren<Animation>().Play();
        // The float draw cast to int gives sprite 0 for [0,1) and 1 for [1,1.5], so only the first
        // two sprites appear, 0 about two thirds of the time.
        GetComponent<SpriteRenderer>().sprite = Cars[ (int) Random.Range(0,1.5f)];
        transform.position = new Vector3(-7,Random.Range(MinMax.x,MinMax.y),-7);
        transform.localScale = new Vector3(1,1,1);
        Direction = 1;

        if(Random.value > 0.5f)
        {
            transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
            Direction = -1;
            transform.localScale = new Vector3(-1,1,1);
        }



        StartCoroutine(Loop());
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(- Direction*speed*Time.deltaTime,0,0);
    }
    IEnumerator Loop() {       
       
        // With integer bounds the maximum is exclusive, so the wait is 4, 5 or 6 seconds.
        yield return new WaitForSeconds(Random.Range(4,7));
        // Calling OnEnable directly resets the car and starts a new Loop, so the cycle repeats.
        OnEnable();
        GetComponent<AudioSource>().Play();
    }
}
