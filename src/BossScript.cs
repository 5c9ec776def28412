/*
 * Runs the boss fight: the boss bobs between MinHeight and MaxHeight and charges toward the
 * player's height when the player touches its trigger while CanAttack is set. It then slides back
 * to x = -0.7 and waits a random pause before it can attack again. A hit during a charge costs one
 * HP. At zero HP, StartFallback lowers BossFightsLeft on GameControllerScript; the boss then
 * either retreats and advances the level, or starts the end scene after the last fight.
 */
using UnityEngine;
using System.Collections;

public class BossScript : MonoBehaviour
{
    GameControllerScript gameScript;
    public GameObject Player;


    public Sprite[] Stages;


    public float MaxHeight;
    public float MinHeight;
    public float Speed;

    public Vector3 movement;
    public Vector3 StartPos;
    public Vector3 DestPos;
    public AudioClip MieczGood;


    public int HP = 3;
    public bool Attack;
    public bool Fallback;
    public bool GoingBack;
    public bool CanAttack;

    public float step;

    public void Start()
    {
        Player = GameObject.Find("Player");
        gameScript = GameObject.Find("GameController").GetComponent<GameControllerScript>();

        // BossFightsLeft picks the sprite, so it must lie between 1 and the length of Stages; e.g.
        // 3 fights left shows Stages[2].
        GetComponent<SpriteRenderer>().sprite = Stages[gameScript.BossFightsLeft - 1];

        // The first child is destroyed in every fight but the last. In the last fight it is moved
        // to the boss's parent, so it survives when the boss is destroyed.
        if (gameScript.BossFightsLeft > 1)
        {
            Destroy(transform.GetChild(0).gameObject);
        }
        else
        {
            transform.GetChild(0).SetParent(transform.parent);
        }


        if (gameScript.BossFightsLeft < 3)
        {
            transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
        }

        Reset();
    }



    void Update ()
    {

        // W góre i w dół
        if (!Attack)
        {
            movement = new Vector3(0, Speed * Time.deltaTime, 0);
            transform.Translate(movement);
        }

        if (transform.localPosition.y > MaxHeight)
        {
            transform.Translate(0, -0.1f, 0);
            Speed = -Speed;
        }

        // The lower limit isn't applied during a charge or the return, so following the player's
        // height below MinHeight doesn't flip Speed.
        if (transform.localPosition.y < MinHeight && !GoingBack && !Attack)
        {
            transform.Translate(0, 0.1f, 0);
            Speed = -Speed;
        }




        // Efekt szarzy na gracza
        if (Attack)
        {
            if (transform.position.x <= Player.transform.position.x - 1.25f)
            {
                transform.Translate(Time.deltaTime * 2, 0, 0);
            }

            // step grows by 4 per second and MoveTowards always measures from StartPos, so the
            // charge ends when step reaches 8, about 2 seconds after it began.
            step += Time.deltaTime * 4;
            DestPos = new Vector3(transform.position.x, Player.transform.position.y, transform.position.z);
            transform.position = Vector3.MoveTowards(StartPos, DestPos, step);

            if (step >= 8)
            {
                // Harm runs 0.05 s later and kills the player if the boss is still going back.
                Invoke("Harm", 0.05f);
                Attack = false;
                step = 0;
                DestPos = StartPos;
                StartPos = transform.localPosition;
                GoingBack = true;
            }

        }

        // Powrot do pierwotnej pozycji
        if (GoingBack)
        {
            transform.Translate(Time.deltaTime * -2, 0, 0);

            // Clamping to x = -0.7 makes every return end at the same spot before the attack pause
            // begins.
            if (transform.localPosition.x <= -0.7f)
            {
                transform.localPosition = new Vector3(-0.7f, transform.localPosition.y, transform.localPosition.z);
                step = 0;
                GoingBack = false;
                CanAttack = false;
                StartCoroutine(AttackAfterWhile());
                movement = -movement;
            }
        }


        // Oddalanie się przeciwnika po rundzie
        if (Fallback)
        {
            GetComponent<SpriteRenderer>().sprite = Stages[gameScript.BossFightsLeft - 1];
            transform.Translate(-Time.deltaTime * 2, 0, 0);
            // Reaching x = -8 ends the round: the controller leaves boss mode, level rises by one
            // and the camera plays FadeOut.
            if (transform.position.x <= -8)
            {
                Destroy(gameObject);
                gameScript.BossFight = false;
                gameScript.level++;
                Camera.main.GetComponent<Animator>().Play("FadeOut");
            }
        }
    }

    public void Harm()
    {
        if (GoingBack)
        {
            Player.GetComponent<PlayerScript>().Detach();
            Player.GetComponent<PlayerScript>().Die();
        }
    }


    IEnumerator mrygnij()
    {
        GetComponent<Animation>().Play();
        GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);

    }

    void GotHit()
    {
        HP--;
        Attack = false;
        GoingBack = true;
        StartPos = this.transform.localPosition;
        GetComponent<Animation>().Play();
        GetComponent<ParticleSystem>().Play();

        if (HP == 0)
        {
            StartFallback();
        }
    }

    public void StartFallback()
    {
        if (gameScript.isStickerUnlocked("S01E06") == false)
        {
            gameScript.unlockSticker("S01E06");
        }

        gameScript.BossFightsLeft--;

        if (gameScript.BossFightsLeft > 0)
        {
            StartPos = transform.position;
            Attack = false;
            GoingBack = false;
            DestPos = new Vector3(-20, transform.position.y, transform.position.z);
            GameObject.Find("Timer").GetComponent<ClockScript>().TimeLeft = 120;
            Fallback = true;
        }
        else
        {
            gameScript.StartEndScene();
            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter2D(Collider2D Col)
    {
        // A hit counts only when the collider at index 2 of the player's localCols enters while a
        // charge is running.
        if (Col == Player.GetComponent<PlayerScript>().localCols[2] && Attack)
        {
            GotHit();
        }

        if (Col.name == "Player" && CanAttack == true)
        {
            StartPos = transform.position;
            CanAttack = false;
            Attack = true;
        }

        // A touch while the boss is idle starts the pause again, which is then the only way
        // CanAttack becomes true.
        if (Col.name == "Player" && !CanAttack && !Attack & !GoingBack)
        {
            StartCoroutine(AttackAfterWhile());
        }
    }

    public void Reset()
    {
        transform.Translate(0, -Random.value * transform.position.y * 0.25f, 0);

        // The elevator is the first child of the controller's second child. The boss starts at a
        // random fraction of that elevator's negated height and moves vertically opposite to it: a
        // rising elevator (Speed > 0) makes the boss start moving down.
        GameObject Elevator = gameScript.transform.GetChild(1).GetChild(0).gameObject;
        transform.localPosition = new Vector3
            (
            transform.localPosition.x,
            -Elevator.transform.localPosition.y * Random.value,
            transform.localPosition.z
            );

        if (Elevator.GetComponent<ElevatorScript>().Speed > 0f)
        {
            if (Speed > 0)
            {
                Speed = -Speed;
            }
        }
        else
        {
            if (Speed < 0)
            {
                Speed = -Speed;
            }
        }
    }
    public IEnumerator AttackAfterWhile()
    {
        // With the collider off, no trigger calls arrive during the 0.5 to 2.5 second wait.
        GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(Random.Range(0.5f, 2.5f));
        CanAttack = true;
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
