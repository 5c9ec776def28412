/*
 * Counts the run down from 120 seconds while the controller's GameActive flag is set, and writes
 * whole seconds to its Text. At zero it ends the run through TimeOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockScript : MonoBehaviour
{
    public float TimeLeft;
    GameControllerScript gameScript;

    void Start()
    {
        gameScript = GameObject.Find("GameController").GetComponent<GameControllerScript>();
    }

    void OnEnable()
    {
        // The clock is enabled with the InGame panel, so every run starts with 120 s.
        TimeLeft = 120;
    }

    void Update()
    {
        if (gameScript.GameActive)
        {
            TimeLeft -= Time.deltaTime;
            if (TimeLeft <= 0)
            {
                TimeLeft = 0;
                // Clearing the flag first stops later frames from reaching here again, so TimeOver
                // starts once.
                gameScript.GameActive = false;
                gameScript.StartCoroutine(gameScript.TimeOver());
            }
            GetComponent<Text>().text = ((int)TimeLeft).ToString();
        }
    }
}
