/*
 * Plays one of three ending scenes, chosen at random when the object is enabled. It records that
 * ending in PlayerPrefs, unlocks stickers and spawns boss and lady figures at their live
 * positions. The player actor, the lady and the robot remains each set a ready flag when shown.
 * Once all three are set, Update plays the scene animation and has GoodEnding run on the
 * controller when the clip ends.
 */
using UnityEngine;

public class EndCutscene : MonoBehaviour
{
    public GameObject BossF;
    public GameObject LadyF;
    public GameObject Player;
    public GameObject PlayerActor;
    public GameObject LadyActress;
    public GameObject BossRemains;

    public bool BossReady=false;
    public bool PlayerReady=false;
    public bool LadyReady=false;
    public int Scene=0;
    private void OnEnable() {
        // One of the three endings, children 0 to 2.
        Scene = Random.Range(0, 3);
        PlayerPrefs.SetString("Ending" + Scene, "Watched");
        PlayerPrefs.Save();

        GameControllerScript gameScript = GetComponentInParent<GameControllerScript>();
        // The sticker is unlocked unless it already is.
        if (!gameScript.isStickerUnlocked("S01E06"))
        {
            gameScript.unlockSticker("S01E06");
        }

        // This sticker requires endings 1 and 2 to be recorded as watched, including any ending
        // saved just above.
        if (!gameScript.isStickerUnlocked("S01E07") &&  PlayerPrefs.GetString("Ending1") == "Watched" && PlayerPrefs.GetString("Ending2") == "Watched")
        {
            gameScript.unlockSticker("S01E07");
        }


        transform.GetChild(Scene).gameObject.SetActive(true);
        GameObject BossF2 = Instantiate(BossF);
        // Finds objects by their exact scene names, so renaming the boss clone or the lady breaks
        // this lookup.
        BossF2.transform.position =GameObject.Find("Boss(Clone)").transform.position;
        BossF2.transform.SetParent(transform);
        GameObject LadyF2 = Instantiate(LadyF);
        LadyF2.transform.position =  GameObject.Find("lady").transform.position;
        LadyF2.transform.SetParent(transform);
    }


    void ShowPlayerActor()
    {
        // Making the player transparent also marks the actor as shown, since Update only calls
        // this while alpha is nonzero.
        Player.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
        GameObject actor= Instantiate(PlayerActor);
        actor.transform.position = new Vector3(1f,-2.38f,-2);
        actor.transform.SetParent(transform.GetChild(Scene));
        PlayerReady = true;
        
    }

    public void ShowLady()
    {
        GameObject actress = Instantiate(LadyActress);
        actress.transform.position = new Vector3(-0.5f,-2.84f,-5);
        actress.transform.SetParent(transform.GetChild(Scene));
        LadyReady = true;
    }

    public void ShowRobotRemains()
    {
        GameObject remains = Instantiate(BossRemains);
        remains.transform.position = new Vector3(-2f,-2.72f,0);
        remains.transform.SetParent(transform.GetChild(Scene));
        BossReady=true;
    }

    // Update is called once per frame
    void Update()
    {
        // The player's grandparent is checked, presumably the elevator carrying them; at -3.15 or
        // lower, the actor replaces the player.
        if(Player.transform.parent.parent.localPosition.y <= -3.15f)
        {
            if(Player.GetComponent<SpriteRenderer>().color.a != 0)
            {
                ShowPlayerActor();
            }
        }

        if(PlayerReady && BossReady && LadyReady)
        {
            // Clearing PlayerReady stops this from firing again on later frames.
            PlayerReady=false;
            transform.GetChild(Scene).GetComponent<Animation>().Play();
            // The delay equals the clip length, so GoodEnding runs when the animation finishes.
            GameObject.Find("GameController").GetComponent<GameControllerScript>().Invoke("GoodEnding",transform.GetChild(Scene).GetComponent<Animation>().clip.length);
        }
    }
}
