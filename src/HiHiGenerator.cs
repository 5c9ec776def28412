/*
 * Plays the attached AudioSource on enable and starts a coroutine that every 0.15 seconds spawns a
 * copy of A reading "Hi", then restarts itself.
 */
using System.Collections;
using UnityEngine;

public class HiHiGenerator : MonoBehaviour
{
    public GameObject A;
    // Use this for initialization
    void OnEnable()
    {
        GetComponent<AudioSource>().Play();
        StartCoroutine(SpawnHi());
    }

    IEnumerator SpawnHi()
    {
        yield return new WaitForSeconds(0.15f);
        GameObject hi = Instantiate(A);
        // Parent, zero, unparent: the copy lands on this object's position but stays detached.
        hi.transform.SetParent(gameObject.transform);
        hi.transform.localPosition = new Vector3(0f, 0f, 0f);
        hi.transform.parent = null;
        hi.GetComponent<TextMesh>().text = "Hi";
        hi.GetComponent<TextMesh>().fontSize = 8;
        StartCoroutine(SpawnHi());
    }
}
