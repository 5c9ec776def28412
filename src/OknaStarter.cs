/*
 * On enable, lays out each child 8.016 units apart from x -27.016, activates it and zeroes its
 * OknoScript i. Update then deactivates this object once every child has been deactivated.
 */
using UnityEngine;

public class OknaStarter : MonoBehaviour
{
    public void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = new Vector3(-27.016f + i * 8.016f, -1.45f, 0);
            transform.GetChild(i).gameObject.SetActive(true);

            transform.GetChild(i).GetComponent<OknoScript>().i = 0;
        }
    }

    private void Update()
    {
        if(!AreChildrenActive())
        {
            gameObject.SetActive(false);
        }
    }
    bool AreChildrenActive()
    {
        bool flag = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
                flag = true;
        }
        return flag;

    }
}
