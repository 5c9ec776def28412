/*
 * A falling pickup: at Start it attaches to the controller's first child at a fixed spot, drifts
 * down one unit per second, and when it touches the Player it raises the gift count and is
 * destroyed.
 */
using UnityEngine;

public class Gift : MonoBehaviour {

	public GameControllerScript gameScript;

	void Start () {
		gameScript = GameObject.Find ("GameController").GetComponent<GameControllerScript>();
		transform.SetParent (gameScript.transform.GetChild(0));
		transform.localPosition = new Vector3 (1, 5, -1);
	}

	void Update () {
		transform.Translate (0, -Time.deltaTime, 0);
		if (transform.position.y <= -7) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D Col) {
		if (Col.name == "Player") {
			gameScript.gifts++;
			gameScript.GetComponent<AudioController>().PlayGift();
			Destroy (gameObject);
		}
	}
}
