/*
 * Picks the player's sprite each frame from the Pose of the current outfit, AktualnyCiuch. The
 * checks run one after another and later ones overwrite earlier ones. So from lowest to highest
 * priority the order is Wait or Jump, then Fail, Hide, Attack, and finally the random Opiekanie
 * sprite.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour {
    [System.Serializable]
    public class Pose
    {
        public int id;
        public int Prize;
        public string Name;
        public Sprite Wait;
        public Sprite Jump;
        public Sprite Fail;
        public Sprite Hide;
        public Sprite Attack;
    }

    public int AktualnyCiuch;
    public int AktualnaPoza;
    public bool NaScianie;
    private LoopingTrack aTrack;
    private GameControllerScript gameController;
    /// <summary>
    /// Indexed directly by AktualnyCiuch, so every saved outfit index must be below Poses.Length.
    /// </summary>
    public Pose[] Poses;
    public Sprite Opiekanie;

    // Use this for initialization
    void Start () {
        aTrack = GameObject.Find("Szyna").GetComponent<LoopingTrack>();
        gameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
    }

    private void OnEnable()
    {
        // Read on every enable, so an outfit saved while the object was disabled shows the next
        // time it is enabled. A missing key gives 0.
        AktualnyCiuch = PlayerPrefs.GetInt("WybranyCiuch");
    }
    private void OnDisable()
    {
        NaScianie = false;
    }
    void Update () {
        // A kinematic body shows Wait while the track found as Szyna is still and Jump while it
        // moves. A non-kinematic body shows Fail below.
        if(GetComponent<Rigidbody2D>().isKinematic && !aTrack.Moving)
        {
            GetComponent<SpriteRenderer>().sprite = Poses[AktualnyCiuch].Wait;
        }
        if (GetComponent<Rigidbody2D>().isKinematic && aTrack.Moving)
        {
            GetComponent<SpriteRenderer>().sprite = Poses[AktualnyCiuch].Jump;
        }

        if (!GetComponent<Rigidbody2D>().isKinematic)
        {
            GetComponent<SpriteRenderer>().sprite = Poses[AktualnyCiuch].Fail;
        }

        if (gameController.Hidden)
        {
            GetComponent<SpriteRenderer>().sprite = Poses[AktualnyCiuch].Hide;
        }

        if (gameController.Attacking)
        {
            GetComponent<SpriteRenderer>().sprite = Poses[AktualnyCiuch].Attack;
        }

        // While NaScianie is set, about half of all frames show Opiekanie, which makes the sprite
        // flicker. OnDisable clears the flag.
        if(NaScianie && Random.value > 0.5f)
        {
            GetComponent<SpriteRenderer>().sprite = Opiekanie;
        }

    }
}
