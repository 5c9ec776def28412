using System.Collections;
using UnityEngine;

public class HiHiGenerator : MonoBehaviour
{
    public GameObject A;
    // Use this for initialization
    void OnEnable()
    {
        GetComponent<AudioSource>().Play();
        StartCoroutine(AAA());
    }

    IEnumerator AAA()
    {
        yield return new WaitForSeconds(0.15f);
        GameObject NewA = Instantiate(A);
        NewA.transform.SetParent(gameObject.transform);
        NewA.transform.localPosition = new Vector3(0f, 0f, 0f);
        // Parenting only copies this spawner's world position; detaching leaves each "Hi" behind
        // if the spawner moves.
        NewA.transform.parent = null;
        NewA.GetComponent<TextMesh>().text = "Hi";
        NewA.GetComponent<TextMesh>().fontSize = 8;
        // Restarts itself, so one text spawns every 0.15 s until this object is deactivated.
        StartCoroutine(AAA());
    }
}
