/*
 * Shows only the child at the given index and hides all the others; an index with no matching
 * child hides every child.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    public void showBackground(int index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == index);
        }
    }
}
