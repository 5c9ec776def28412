/*
 * While enabled, spawns a child copy of MinionPrefab every two to four seconds and gives it the
 * Player reference. Disabling the object, or calling Clear, destroys all spawned children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MinionGenerator : MonoBehaviour
{
    public GameObject MinionPrefab;
    public GameObject Player;

    private void OnEnable()
    {
        StartCoroutine(GenerateMinion());
    }

    private void OnDisable()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same during the
        // loop and every index is visited.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void Clear()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        // Stopping the old loop first keeps Clear from leaving two spawn loops running at once.
        StopAllCoroutines();
        StartCoroutine(GenerateMinion());
    }

    IEnumerator GenerateMinion()
    {
        yield return new WaitForSeconds(Random.Range(2f, 4f));
        GameObject newMinion = Instantiate(MinionPrefab);
        newMinion.transform.SetParent(transform);
        newMinion.GetComponent<Minion>().Player = Player;
        StartCoroutine(GenerateMinion());
    }
}
