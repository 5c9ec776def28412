using UnityEngine;

public class StuckElevator : MonoBehaviour
{
    // ElevatorScript.Reset turns this on or off and draws a new Speed each time.
    void OnEnable()
    {
        GetComponent<ElevatorScript>().Speed = 0;
    }

    void Update()
    {
        GetComponent<ElevatorScript>().Speed = 0;
    }
}
