/*
 * Moves a background car sideways at a fixed speed. Once the car passes a random limit on the side
 * it drives toward, OnEnable runs again and respawns it off screen with a random side, sprite and
 * limit.
 */
using UnityEngine;

public class BackgroundCars : MonoBehaviour {

    public Sprite[] Cars;
    public int CarIndex;

    public int speed;
    public int Direction = 1;

    public float height;

    public Vector3 StartPos;
    public int max;
    // Use this for initialization

    void OnEnable ()
    {
        // The lane height comes from the sibling index, e.g. index 2 gives 2 × 0.3 − 3 = −2.4.
        height = transform.GetSiblingIndex() * 0.3f - 3;
        Direction = 1;
        // Truncating Random.Range(0, 1.5f) gives index 0 or 1, so only the first two sprites are
        // picked.
        GetComponent<SpriteRenderer>().sprite = Cars[(int)Random.Range(0, 1.5f)];
        transform.position = new Vector3(Random.Range(-10, -4), height, 6);
        GetComponent<SpriteRenderer>().flipX = false;
        max = Random.Range(5, 8);

        if (Random.value > 0.5f)
        {
            transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
            Direction = -1;
            GetComponent<SpriteRenderer>().flipX = true;
        }

        StartPos = transform.position;
    }

    void Start()
    {
        // The first placement puts the car on screen, between x = -3 and 3, instead of at the
        // off-screen spawn.
        transform.position = new Vector3(Random.Range(-3f, 3f), height, 6);
    }
	
	void Update ()
    {
        transform.Translate(Direction * speed * Time.deltaTime, 0, 0);
        // max is 5 to 7, so cars spawning at -10 to -5 move in toward the limit on the side they drive to.
        if (Direction * transform.position.x > max)
        {
            OnEnable();
        }
    }
}
