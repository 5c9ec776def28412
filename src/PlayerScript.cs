/*
 * Runs the player riding elevators. While its Rigidbody2D is kinematic, the player is parented to
 * an elevator or rail. Turning kinematic off makes it fall and drift left each frame until it
 * drops below y -9 and deactivates, and OnDisable then reports BadEnding. Trigger callbacks track
 * the elevator being touched and end the game on wall parts or elevators from above. Attach,
 * called by the track after a jump, either scores and parents the player to that elevator or calls
 * Die.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
    public GameObject Menu;
    public GameObject AktualnaWinda;
    public GameObject gameController;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public float step;
    public Sprite Atak;
    public Collider2D[] localCols;
    public GameObject Popiol;

    void OnGUI()
    {
    }

    private void OnEnable()
    {
        // localCols keeps the colliders in component order. The triggers use index 0 for elevator
        // contact and index 1 for wall and falling-elevator hits, so the order of the components
        // on the object matters.
        localCols = GetComponents<Collider2D>();
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().isKinematic = true;
        // Reparents the player under the first child of the GameController's child at index 4 and
        // resets pose, colour and physics, so a re-enabled player starts fresh.
        transform.SetParent(GameObject.Find("GameController").transform.GetChild(4).GetChild(0));
        transform.localPosition = new Vector3(0, 0, -3);
        transform.rotation = Quaternion.identity;
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        if (GameObject.Find("popiół(Clone)"))
        {
            Destroy(GameObject.Find("popiół(Clone)"));
        }
        GetComponent<PlayerAnimator>().AktualnyCiuch = PlayerPrefs.GetInt("WybranyCiuch");
    }
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.name == "ScianaPart(Clone)" && Col.IsTouching(localCols[1]))
        {

            gameController.GetComponent<AudioController>().PlayBurning();
            GetComponentInParent<GameControllerScript>().GameActive = false;//zerowanie gameController
            GetComponent<Rigidbody2D>().isKinematic = false;//włączenie opadania playera
            StartCoroutine(czas());
            GetComponent<PlayerAnimator>().NaScianie = true;

        }

        if (Col.name == "Winda" && Col.IsTouching(localCols[0]))
        {
            AktualnaWinda = Col.gameObject;//zapisuje jako aktualnaWinda
        }
        if (!GetComponentInParent<GameControllerScript>().BossFight && GetComponentInParent<GameControllerScript>().GameActive && GetComponent<Rigidbody2D>().isKinematic && Col.name == "Winda")//gdy gracz stoi na windzie nic nie musi robić
        {
        }
        // Die has already set the time scale to 0.15 through czas, and it is set back to 1 here,
        // so there is no slow motion. The player stays kinematic and is carried by that elevator.
        if (Col.name.StartsWith("WindaFromAbove") && Col.IsTouching(localCols[1]))
        {
            Die();
            transform.SetParent(Col.transform);
            GetComponent<Rigidbody2D>().isKinematic = true;
            Time.timeScale = 1.0f;
        }
    }
    private void OnTriggerExit2D(Collider2D Col)//jak wychodzi z kontaktu z wybraną windą
    {
        // The reference is cleared only when the exited collider is the first Collider2D on that
        // elevator. Leaving any other trigger keeps it for Attach.
        if (AktualnaWinda != null)
            if (AktualnaWinda.GetComponent<Collider2D>() == Col)
            {
                AktualnaWinda = null;
            }
        if (Col.name == "ScianaPart(Clone)")
        {
            GetComponent<PlayerAnimator>().NaScianie = false;
        }
    }
    public void Detach()
    {
        AktualnaWinda = null;
        transform.SetParent(GameObject.Find("GameController").transform);//odpięcie od szyny
        CorrectPosition();

    }
    public void Attach()
    {
        // Score rises on every call, including one that ends in Die.
        gameController.GetComponent<GameControllerScript>().Score++;
        if (AktualnaWinda != null && GetComponent<Rigidbody2D>().isKinematic)
        {
            GameObject.Find("ScoreGameplay").GetComponent<Text>().text = GetComponentInParent<GameControllerScript>().Score.ToString();
            transform.SetParent(AktualnaWinda.transform.GetChild(0), true);//przyczepienie do aktualnej windy
            // Clamps the local height on the elevator to the range -0.75 to 0.5, so 0.8 becomes
            // 0.5.
            if (transform.localPosition.y > 0.5f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 0.5f, transform.localPosition.z);
            }
            if (transform.localPosition.y < -0.75f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, -0.75f, transform.localPosition.z);
            }
            CorrectPosition();
            GetComponentInParent<AudioController>().PlayGoodJump();

            if (AktualnaWinda.GetComponent<BrokenElevator>().enabled)
            {
                AktualnaWinda.GetComponent<BrokenElevator>().Brake();
            }
        }
        else
        {
            Die();
        }
    }
    public void Die()
    {
        GetComponentInParent<GameControllerScript>().GameActive = false;//zerowanie gameController
        GetComponent<Rigidbody2D>().isKinematic = false;//włączenie opadania playera
        if (GameObject.Find("start (1)"))
        {
            GetComponent<BoxCollider2D>().enabled = false;//za jednym razem nie musi go przenikać, zapobieganie zaliczenia windy za darmo    
            GetComponent<CircleCollider2D>().enabled = false;//za jednym razem nie musi go przenikać, zapobieganie zaliczenia windy za darmo    
        }
        StartCoroutine(czas());
    }

    void OnDisable()
    {
        GetComponentInParent<GameControllerScript>().BadEnding();
        StopAllCoroutines();
        GetComponentInParent<GameControllerScript>().GameActive = false;//zerowanie gameController
    }

    public IEnumerator Beat()
    {
        // Shows the attack sprite and the first child for 0.3 scaled seconds, with PlayerAnimator
        // disabled for that time.
        GetComponent<PlayerAnimator>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = Atak;
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<PlayerAnimator>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < -9)
        {
            gameObject.SetActive(false);
        }
        if(!GetComponent<Rigidbody2D>().isKinematic)
        {
            // Drift is scaled by timeScale: 0.025 units per frame at normal speed and about 0.004
            // during czas slow motion.
            transform.Translate(-0.025f * Time.timeScale, 0, 0);
        }
    }

    void CorrectPosition()
    {
        // Pins world x to 1 and clears rotation, which keeps the player in a fixed column whatever
        // it is attached to.
        transform.position = new Vector3(1, transform.position.y, transform.position.z);
        transform.rotation = Quaternion.identity;
    }

    public void CreateDust()
    {
        GameObject go = Instantiate(Popiol);
        go.transform.SetParent(transform);
        go.transform.localPosition = new Vector3(0, 0, -0.1f);
    }

    IEnumerator czas()
    {
        Time.timeScale = 0.15f;
        // WaitForSeconds counts scaled time, so 0.5 × 0.15 = 0.075 scaled seconds lasts about 0.5
        // real seconds before normal speed returns and the bad-jump sound plays.
        yield return new WaitForSeconds(0.5f * Time.timeScale);
        Time.timeScale = 1.0f;
        GetComponentInParent<AudioController>().PlayBadJump();
    }
}
