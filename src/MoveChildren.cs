/*
 * Calls Move or Reset on the PerspectiveScript of each child but the last, as both loops stop
 * before childCount - 1.
 */
using UnityEngine;

public class MoveChildren : MonoBehaviour
{
    public void Move()
    {
        for(int i = 0; i < transform.childCount-1; i++)
        {
            transform.GetChild(i).GetComponent<PerspectiveScript>().Move();
        }
    }
    public void Reset()
    {
        for (int i = 0; i < transform.childCount - 1; i++)
        {
            transform.GetChild(i).GetComponent<PerspectiveScript>().Reset();
        }
    }
}
