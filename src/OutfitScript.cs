/*
 * Drops the object one unit per second. At y -7 it is destroyed and
 * GameControllerScript.DropTShirt is called. If it first touches the collider named Player, that
 * player's AktualnyCiuch is set to 0 and the object is destroyed without that call.
 */
using UnityEngine;

public class OutfitScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(0, -Time.deltaTime, 0);
        if (transform.position.y <= -7)
        {
            Destroy(gameObject);
            GameObject.Find("GameController").GetComponent<GameControllerScript>().DropTShirt();
        }
	}

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if(Col.name == "Player")
        {
            Col.GetComponent<PlayerAnimator>().AktualnyCiuch = 0;
            Destroy(gameObject);
        }
    }

}
