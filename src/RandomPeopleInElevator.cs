/*
 * Picks a sprite from People by cutting a random float down to a whole index, so 1.7 becomes index
 * 1. The sprite is then cleared if the parent's sprite name starts with "p".
 */
using UnityEngine;

public class RandomPeopleInElevator : MonoBehaviour {

    public Sprite[] People;
    public int PeopleIndex;
    public void RandomizePeople()
    {
        PeopleIndex = (int) Random.Range(0f, 2f);
        GetComponent<SpriteRenderer>().sprite = People[PeopleIndex];
        if(transform.parent.GetComponent<SpriteRenderer>().sprite.name.StartsWith("p"))
        {
            GetComponent<SpriteRenderer>().sprite = null;
        }
    }
}
