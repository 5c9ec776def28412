using UnityEngine;

public class Wall : MonoBehaviour
{
    public GameObject ScianaPart;
    // Counted up by GameControllerScript after each CreateWall.
    public int i;

    void OnEnable()
    {
        i = 0;
    }

    void OnDisable()
    {
        // Parts left from a run that ended would otherwise come back with the next wall.
        for (int n = transform.childCount - 1; n >= 0; n--)
        {
            Destroy(transform.GetChild(n).gameObject);
        }
    }

    public void CreateWall()
    {
        // Like the obstacles and windows, the wall grows for 10 steps only.
        if (i < 10)
        {
            GameObject part = Instantiate(ScianaPart);
            part.transform.SetParent(transform);
            part.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
}
