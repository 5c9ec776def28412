/*
 * Drives the play loop: it caches the UI panels at Start, turns touch swipes and the arrow or
 * space keys into move, hide and attack actions, and on each move advances the track and spawns
 * traps, the boss, gifts and reminders at score offsets that NewGame rolls. Best score, total
 * score, start counts, sticker unlocks and daily login rewards are kept in PlayerPrefs. Input is
 * blocked while Hidden or Attacking is set, both by short coroutines, or while the first child's
 * LoopingTrack reports Moving. Endings, continues and menu returns all go through ShowPanel, which
 * shows one panel and hides the others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour {	

	public int level = 1;
	public bool GameActive, BossFight;
	/// <summary>
	/// WinnerCount is subtracted as WinnerCount*150 in Move, so after a win the score triggers
	/// repeat relative to a 150-point offset.
	/// </summary>
	public int Score, BossFightsLeft, WinnerCount;
	int TrapIndex;
	GameObject Trap;
	bool Winner, SecondLife;
	int AdCounter;

	public bool FallingElevatorsActive, Hidden, Attacking;

	/// <summary>
	/// These four lists hold per-run score offsets, not absolute scores; Move compares each against
	/// Score minus WinnerCount*150, and NewGame clears and rerolls them.
	/// </summary>
	public List<int> BrokenElevators;
	public List<int> ElevatorsFromAbove;
	public List<int> Gifts;
	public List<int> PegReminders;
	public List<string> unlockedStickers;

	public int gifts;
	public int lifesCounter;
	public GameObject PegReminder;
	public GameObject newSticker;

	int TotalStarts;
	public int BestScore;

	public PlayerScript Player;
	public GameObject Coin, extraGift;

	/// <summary>
	/// Static, so every instance shares the panels and ad controller cached by the first Start that
	/// runs.
	/// </summary>
	static GameObject InGame, Menu, RateScreen, LifesNumber, Shop, IAPShop, StickersScreen, EveryMenu, Tutorial, Summary;
	static AdMobController Ads;

	public GameObject Pojazd;
	public GameObject[] Traps;
	public GameObject WindaFromAbove;
	public GameObject Minions;
	public GameObject TShirt;
	public GameObject GameWonPrefab;
	public GameObject Boss;
	public GameObject addCredits;
	public GameObject welcomePopUp, dailyPopUp;
	public AudioClip MieczFail;

	float touchTime;
	Vector2 touchStart, touchEnd, touchSwipe;

	void Start () {
		
		InGame = GameObject.Find ("InGame");

		Menu = GameObject.Find ("Menu");

		RateScreen = GameObject.Find ("Rate");

		LifesNumber = GameObject.Find ("Lifes");

		Shop = GameObject.Find ("Shop");
		Ads = GetComponent<AdMobController> ();

		StickersScreen = GameObject.Find ("Stickers");

		EveryMenu = GameObject.Find ("EveryMenu");

		Tutorial = GameObject.Find ("Tutorial");

		Summary = GameObject.Find ("Summary");

		IAPShop = GameObject.Find ("IAPshop");

		BestScore = PlayerPrefs.GetInt ("BestScore");
		TotalStarts = PlayerPrefs.GetInt ("TotalStarts");

		// This counter rises on every Start, unlike TotalStarts, which rises only when NewGame
		// actually begins a run.
		PlayerPrefs.SetInt("TotalGameStarts", PlayerPrefs.GetInt("TotalGameStarts")+1);
		Debug.Log(PlayerPrefs.GetInt("TotalGameStarts"));

		ShowPanel (Menu);
		CreditsManager.updateText ();
		RateScreen.SetActive (false);
		UpdateAdsOff ();
		getUnlockedStickers ();

		// Grants S01E02 at launch to a player whose like was recorded but whose sticker status was
		// never set.
		if ((PlayerPrefs.GetInt ("LikeGiven") == 1)&&(PlayerPrefs.GetString ("S01E02status") != "Unlocked")) {
			unlockSticker ("S01E02");
		}
	}
	
	void Update () {
		// A touch is read only during play while the track is idle and neither Hide nor Attack is
		// running; each of those coroutines clears its flag when it ends.
		if ((Input.touchCount > 0)&&(GameActive)&&!(transform.GetChild(0).GetComponent<LoopingTrack>().Moving)&&(!Hidden)&&(!Attacking)) {
			switch (Input.GetTouch(0).phase) {

			case TouchPhase.Began:
				touchStart = Input.GetTouch (0).position;
				touchTime = 0;
				touchSwipe = Vector2.zero;
				break;

			case TouchPhase.Stationary:
			case TouchPhase.Moved:
				touchTime += Time.deltaTime;
				touchEnd = Input.GetTouch (0).position; 
				touchSwipe = touchEnd - touchStart;

				// After a hold of more than 0.08s, a horizontal drag past 5% of the screen width
				// chooses the action; on a 1000px wide screen that is 50px. Right hides, left
				// attacks, and a drag short of that attacks during a boss fight or moves
				// otherwise.
				if (touchTime > 0.08f) {
					if (touchSwipe.x > Screen.width * 0.05f) {
						StartCoroutine (Hide ());
					} else if (touchSwipe.x < Screen.width * -0.05f) {
						StartCoroutine (Attack ());
					} else if (BossFight) {
						StartCoroutine (Attack ());
					} else {
						Move ();
					}
				}
				break;

			case TouchPhase.Ended:
				touchEnd = Input.GetTouch(0).position;
				touchSwipe = touchEnd - touchStart;

				// A touch that ends uses looser limits, 0.06s and 4% of the width, so a quick
				// flick still counts as a swipe.
				if ((touchTime > 0.06f) && (touchSwipe.x > Screen.width * 0.04f)) {
					StartCoroutine (Hide ());
				} else if ((touchTime > 0.06f) && (touchSwipe.x < Screen.width * -0.04f)) {
					StartCoroutine (Attack ());
				} else if (BossFight) {
					StartCoroutine (Attack ());
				} else {
					Move ();
				}
				break;
			}
		}

		// GetKey fires on every frame the key is held, while the right arrow and space below use
		// GetKeyDown and fire once per press.
		if ((Input.GetKey (KeyCode.LeftArrow)) && (GameActive)&&!(transform.GetChild(0).GetComponent<LoopingTrack>().Moving)&&(!Hidden)&&(!Attacking)) {
			if (BossFight) {
				StartCoroutine (Attack ());
			}else {
				Move ();
			}
		}

		if ((Input.GetKeyDown (KeyCode.RightArrow)) && (GameActive)&&!(transform.GetChild(0).GetComponent<LoopingTrack>().Moving)&&(!Hidden)&&(!Attacking)) {
			StartCoroutine (Hide ());
		}

		if ((Input.GetKeyDown (KeyCode.Space)) && (GameActive)&&!(transform.GetChild(0).GetComponent<LoopingTrack>().Moving)&&(!Hidden)&&(!Attacking)) {
			StartCoroutine (Attack ());
		}
	}

	IEnumerator Hide() {
		Hidden = true;
		yield return new WaitForSeconds (0.75f);
		Hidden = false;
	}

	IEnumerator Attack() {
		Attacking = true;
		// The third collider on the player is the hit area; it is enabled only for the 0.3s attack
		// window.
		Player.localCols [2].enabled = true;
		yield return new WaitForSeconds (0.3f);
		Attacking = false;
		Player.localCols [2].enabled = false;
	}

	void Move() {
		// TotalScore is a lifetime step count saved right away, and the sticker thresholds below
		// (100, 333, 1000) read it back.
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore")+1);
		PlayerPrefs.Save ();

		Player.Detach ();

		if ((!isStickerUnlocked("S01E08")) && (PlayerPrefs.GetInt("TotalScore") >= 100)) {
			unlockSticker ("S01E08");
		}

		if ((!isStickerUnlocked("S01E04")) && (PlayerPrefs.GetInt("TotalScore") >= 333)) {
			unlockSticker ("S01E04");
		}

		if ((!isStickerUnlocked("S01E00")) && (PlayerPrefs.GetInt("TotalScore") >= 1000)) {
			unlockSticker ("S01E00");
		}

		if ((GameObject.Find ("BG1"))) {
			GameObject.Find ("BG1").GetComponent<MoveChildren>().Move ();
		}
		if ((GameObject.Find ("BG2"))) {
			GameObject.Find ("BG2").GetComponent<MoveChildren> ().Move ();
		}
		if ((GameObject.Find ("BG3"))) {
			GameObject.Find ("BG3").GetComponent<MoveChildren> ().Move ();
		}


		// The bound reduces to 5 whatever childCount is, so children 0 through 5 get a 2-second
		// move.
		for (int i = 0; i <= transform.childCount - (transform.childCount - 5); i++) 	{			
			transform.GetChild(i).GetComponent<LoopingTrack>().StartMove ( 2f );
		}

		Debug.Log (10+50*(level-1)+WinnerCount*150);
		// With level 1 and no wins, the traps switch on at scores 10, 20 and 30, the boss spawns
		// at 48 and the fight begins at 50; each win shifts all of these by 150.
		if (Score == 10+50*(level-1)+WinnerCount*150) {
			Traps [0].SetActive (true);
		}

		if ((Score == 20+50*(level-1)+WinnerCount*150)) {
			Traps [1].SetActive (true);
		}

		if (Score == 30+50*(level-1)+WinnerCount*150) {
			Traps [2].SetActive (true);
		}

		if (Score == 101+WinnerCount*150) {
			Minions.SetActive (true);
		}

		if (Score == 48+50*(level-1)+WinnerCount*150) {
			GameObject a = Instantiate (Boss);
			a.transform.SetParent (transform.GetChild(0));
			a.transform.localPosition = new Vector3 (-0.7f, 0, -5);
		}

		if (Score == 50+50*(level-1)+WinnerCount*150) {
			BossFight = true;
		}

		// Offset example: with WinnerCount 1 and Score 163, the lookup value is 13, so a run after
		// a win replays the same rolled schedule.
		if (BrokenElevators.Contains (Score-WinnerCount*150)) {
			transform.GetChild(1).GetChild(0).GetComponent<BrokenElevator>().enabled = true;
		}

		if (ElevatorsFromAbove.Contains (Score-WinnerCount*150)) {
			GameObject a = Instantiate (WindaFromAbove);
			a.transform.SetParent (transform.GetChild (0));
		}

		if (Gifts.Contains (Score-WinnerCount*150)) {
			Instantiate (Coin);
		}

		if (PegReminders.Contains (Score-WinnerCount*150)) {
			Instantiate (PegReminder);
		}

		// Once the saved counter reaches 250 an extra gift spawns and the counter goes back to 0,
		// then the increment below leaves it at 1.
		if (PlayerPrefs.GetInt ("ScoreSinceLastGift") >= 250) {
			Instantiate (extraGift);
			PlayerPrefs.SetInt ("ScoreSinceLastGift", 0);
		}

		PlayerPrefs.SetInt ("ScoreSinceLastGift", PlayerPrefs.GetInt ("ScoreSinceLastGift")+1);

		MoveTraps ();
	}

	void MoveTraps() {
		// The wall trap does not advance while the minions are active.
		if (Traps [0].activeSelf && !Minions.activeSelf) {
			for (int i = 0; i<Traps [0].transform.childCount; i++) {
				Traps [0].transform.GetChild (i).GetComponent<ScianaScript>().StartMove ();
			}
			Traps [0].GetComponent<Wall> ().CreateWall ();
			// The Wall's counter rises after each CreateWall call, so each wall built comes from a
			// new step.
			Traps [0].GetComponent<Wall> ().i++;
		}

		if (Traps [1].activeSelf) {
			for (int i = 0; i<Traps [1].transform.childCount; i++) {
				Traps [1].transform.GetChild (i).GetComponent<PrzeszkodaScript> ().StartMove ();
			}
		}

		if (Traps [2].activeSelf) {
			for (int i = 0; i<Traps [2].transform.childCount; i++) {
				Traps [2].transform.GetChild (i).GetComponent<OknoScript> ().StartMove ();
			}
		}
	}

	public void StartEndScene() {
		GameActive = false;
		// The last child holds the end scene and is only enabled here.
		transform.GetChild (transform.childCount - 1).gameObject.SetActive (true);
	}
	public void DropTShirt() {
		GameObject a = Instantiate (TShirt);
		a.transform.SetParent (transform.GetChild (0));
		a.transform.localPosition = new Vector3 (1, 6, -3);
	}
	public void GoodEnding() {
		UpdateHiScore ();
		Winner = true;
		Player.gameObject.SetActive (false);
		InGame.SetActive (false);
		WinnerCount++;
		unlockSticker ("S01E03");
	}
	public void BadEnding() {
		UpdateHiScore ();
		// An interstitial shows only if ads are enabled and loaded and more than 90 seconds of
		// game time have passed since the last one; lastAd starts at 0, so the first one cannot
		// appear before 90 seconds.
		if( Ads.enabled && Ads.interstitial.IsLoaded () && (Time.time > lastAd + 90f)) { 
			lastAd = Time.time;
			Ads.ShowInterstitial();
		}
		ShowPanel (Summary);
		// The rate prompt appears on about one in ten losses, only while no like is recorded and
		// the device reports some network reachability.
		if ((PlayerPrefs.GetInt("LikeGiven") != 1) && (Application.internetReachability != NetworkReachability.NotReachable) && (UnityEngine.Random.value < 0.1f)) {
			RateScreen.SetActive (true);
		}
	}

	public IEnumerator TimeOver() {
		// Drops the elevators under children 3, 4 and then 2, 0.7s and then 0.55s apart.
		transform.GetChild (3).GetChild (0).GetComponent<BrokenElevator> ().enabled = true;
		transform.GetChild (3).GetChild (0).GetComponent<BrokenElevator> ().Fall();
		transform.GetChild (3).GetChild (0).GetComponentInChildren<Animation> ().Play();
		yield return new WaitForSeconds (0.7f);
		transform.GetChild (4).GetChild (0).GetComponent<BrokenElevator> ().enabled = true;
		transform.GetChild (4).GetChild (0).GetComponent<BrokenElevator> ().Fall();
		transform.GetChild (4).GetChild (0).GetComponentInChildren<Animation> ().Play();
		yield return new WaitForSeconds (0.55f);
		transform.GetChild (2).GetChild (0).GetComponent<BrokenElevator> ().enabled = true;
		transform.GetChild (2).GetChild (0).GetComponent<BrokenElevator> ().Fall();
		transform.GetChild (2).GetChild (0).GetComponentInChildren<Animation> ().Play();
	}
	public void BackToMenu() {
		UpdateHiScore ();
		ShowPanel (Menu); 
		// Score and BestScore are shown reduced by one.
		Menu.transform.GetChild (3).GetChild (0).GetComponentInChildren<Text> ().text = (Score-1).ToString ();
		Menu.transform.GetChild (4).GetChild (0).GetComponentInChildren<Text> ().text = (BestScore-1).ToString ();
		InGame.SetActive (false);
	}
	public void Continue(int prize) {	
		// The prize is deducted as negative credits before the board is restored.
		CreditsManager.addCredits (-prize);
		for (int i = 0; i <= transform.childCount - (transform.childCount - 5); i++) 	{			
			transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			transform.GetChild(i).GetComponentInChildren<ElevatorScript>().Start();
		}
				
		// Score goes down by one, and the player is parked on child 4, whose elevator has its
		// breaking and normal scripts off and ComeBack on.
		Score--;

		Summary.SetActive (false);
		Player.transform.SetParent (transform.GetChild (4));
		Player.transform.localPosition = new Vector3 (0, 0, -3);
		Player.gameObject.SetActive (true);

		transform.GetChild (4).GetChild (0).gameObject.SetActive(true);
		transform.GetChild (4).GetChild (0).GetComponent<BrokenElevator>().enabled = false;
		transform.GetChild (4).GetChild (0).GetComponent<ElevatorScript>().enabled = false;
		transform.GetChild (4).GetChild (0).GetComponent<ComeBack>().enabled = true;

		InGame.SetActive (true);
		lifesCounter++;
	}

	public void ClearMap() {
		BossFight = false;
		if (GameObject.Find ("Boss(Clone)")) {
			
			Destroy (GameObject.Find ("start (1)"));
			Destroy (GameObject.Find("Boss(Clone)"));
		}
		if (GameObject.FindGameObjectsWithTag ("GameWon").Length > 0) {
			
			Destroy (GameObject.Find("GameWon"));

			// The fresh copy is renamed to the prefab name because Instantiate appends "(Clone)",
			// and the Find("GameWon") above relies on the plain name the next time.
			GameObject a = Instantiate (GameWonPrefab);
			a.name = GameWonPrefab.name;
			a.transform.SetParent (transform);
		}
		if (GameObject.FindGameObjectsWithTag ("Gift").Length > 0) {
			foreach (GameObject g in GameObject.FindGameObjectsWithTag ("Gift")) {
				Destroy (g);
			}
		}
	}
	public void NewGame() {
		addCredits.SetActive (false);
		gifts = 0;
		// Only this stored value counts as a finished tutorial; the else branch writes it, so the
		// next call starts a run.
		if (PlayerPrefs.GetInt ("TutorialWatched") == 927) {
			lifesCounter = 0;
			GameObject.Find ("Backgrounds").GetComponent<BackgroundController>().showBackground(0);
			GameObject.Find ("Backgrounds").GetComponentInChildren<MoveChildren>().Reset();
			ClearMap ();
			Hidden = false;
			PegReminders.Clear ();

			// The first reminder lands at 10 to 19 and each later one 11 to 25 after it, because
			// the integer Random.Range excludes its maximum and the extra i++ adds one; all stay
			// below 140.
			for (int i = UnityEngine.Random.Range (10, 20); i < 140; i += UnityEngine.Random.Range (10, 25), i++) {
				PegReminders.Add (i);
			}

			Gifts.Clear ();

			// Gifts start at 3 to 6 and then come every 25 to 30 points, below 140.
			for (int i = UnityEngine.Random.Range (3, 7); i < 140; i += UnityEngine.Random.Range (24, 30), i++) {
				Gifts.Add (i);
			}

			BrokenElevators.Clear ();
			for (int i = 1; i < 150; i++) {
				// Below offset 10 each point has a 50% chance to be broken, followed by a gap of 2
				// or 3 (4 only when the float roll hits its top exactly) plus the loop's own step;
				// after that the chance is 20% with a gap of 15 to 25, so for example a break at 3
				// skips 3 and the next check is at 7.
				if (i < 10) {
					if (UnityEngine.Random.value < 0.5f) {
						BrokenElevators.Add (i);
						i += (int)UnityEngine.Random.Range (2f, 4f);
					}
				} else
				if (UnityEngine.Random.value < 0.2f) {
					BrokenElevators.Add (i);
					i += (int)UnityEngine.Random.Range (15f, 25f);

				}
			}

			ElevatorsFromAbove.Clear ();
			// The same scheme from offset 51: 50% below 60 with short gaps, then 20% with gaps of
			// 10 to 15.
			for (int i = 51; i < 150; i++) {
				if (i < 60) {
					if (UnityEngine.Random.value < 0.5f) {
						ElevatorsFromAbove.Add (i);
						i += (int)UnityEngine.Random.Range (2f, 4f);
					}
				} else
				if (UnityEngine.Random.value < 0.2f) {
					ElevatorsFromAbove.Add (i);
					i += (int)UnityEngine.Random.Range (10f, 15f);

				}
			}

			if (GameObject.Find ("outfit(Clone)")) {
				Destroy (GameObject.Find("outfit(Clone)"));
			}

			if (GameObject.Find ("start (1)")) {
				Destroy (GameObject.Find("start (1)"));
			}
			BossFightsLeft = 3;
			level = 1;
			// After a win the score carries over into the next run; only a fresh game resets it to
			// 0.
			if (!Winner) {
				Score = 0;
				InGame.transform.GetChild(0).GetComponent<Text>().text = "0";
			}
			for (int i = 0; i < Traps.Length; i++) {
				Traps[i].SetActive(false);
			}
			Winner = false;
			// Nothing else in this class reads TrapIndex or SecondLife.
			TrapIndex = -1;

			Minions.SetActive (false);

			SecondLife = false;

			TotalStarts++;
			PlayerPrefs.SetInt ("TotalStarts", TotalStarts);
			PlayerPrefs.Save ();

			if ((!isStickerUnlocked ("S01E01")) && (TotalStarts >= 3)) {
				unlockSticker ("S01E01");
			}

			ShowPanel (InGame);
			// Restores the elevators on children 0 through 5 just as Continue does, then hides the
			// first sprite under child 5 and makes the second transparent.
			for (int i = 0; i <= transform.childCount - (transform.childCount-5); i++) 
			{	
				transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
				transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				transform.GetChild(i).GetComponentInChildren<ElevatorScript>().Start();		
			}
			transform.GetChild (5).GetChild (0).gameObject.SetActive (false);
			transform.GetChild (5).GetChild (1).GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);

			// The player is parented to the cutscene object before the Cutscene component starts.
			Player.transform.SetParent (GameObject.Find("Cutscene").transform);
			GetComponent<Cutscene> ().StartCutscene ();
		} else {
			ShowPanel (Tutorial);
			PlayerPrefs.SetInt ("TutorialWatched", 927);
			Tutorial.transform.GetChild (6).gameObject.SetActive(false);
			Tutorial.transform.GetChild (7).gameObject.SetActive(true);
		}
	}

	public void GoToMoreGames() {
		Application.OpenURL ("https://store.example/developer/example-studio");
	}
	public void GoToTwitter() {
		Application.OpenURL ("https://social.example/example-game");
	}
	public void Rate() {
		Application.OpenURL ("https://social.example/example-game");
		unlockSticker ("S01E05");
		PlayerPrefs.SetInt ("LikeGiven", 1);
		PlayerPrefs.Save ();
		RateScreen.SetActive (false);
	}
	public void GoToFacebook() {
		if(checkPackageAppIsPresent("com.facebook.katana"))
			// Open Facebook App using facebook url scheme.
			Application.OpenURL("fb://page/0000000000000000/");
		else
			Application.OpenURL("http://www.facebook.com/example-game-page/");
	}

	/// <summary>
	/// Uses Android JNI to list installed packages and compare each name exactly, returning true at
	/// the first match; the AndroidJavaClass calls need an Android player.
	/// </summary>
	bool checkPackageAppIsPresent(string package)
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");  
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");

		AndroidJavaObject launchIntent = packageManager.Call <AndroidJavaObject>("getInstalledPackages", 0);
		int size = launchIntent.Call<int>("size"); 

		for (int i=0; i<size;i++){
			AndroidJavaObject jAppInfo = launchIntent.Call<AndroidJavaObject>("get", i);
			string pName = jAppInfo.Get<string>("packageName");
			if (pName.CompareTo(package) == 0) {
				return true;
			}
		}
		return false;
	}

	public void ShowPanel(GameObject PanelToShow) {
		PanelToShow.SetActive (true);
		// EveryMenu is hidden first and re-shown at the end unless the target is InGame, so the
		// shared menu frame appears around every panel except play. RateScreen and LifesNumber are
		// not touched here.
		EveryMenu.SetActive (false);
		if (PanelToShow != Shop) Shop.SetActive (false);
		if (PanelToShow != IAPShop) IAPShop.SetActive (false);	
		if (PanelToShow != Menu) Menu.SetActive (false);	
		if (PanelToShow != InGame) InGame.SetActive (false);	
		if (PanelToShow != StickersScreen) StickersScreen.SetActive (false);	
		if (PanelToShow != Tutorial) Tutorial.SetActive (false);	
		if (PanelToShow != Summary) {Summary.SetActive (false);}
		if (PanelToShow != InGame) EveryMenu.SetActive (true);

		GetComponent<AudioController> ().Menu_Open ();
	}
	public void UpdateAdsOff() {
		if (PlayerPrefs.GetInt ("AdsOff") == 1) {
			Ads.enabled = false;
		}
	}
	float lastAd;
	void UpdateHiScore() {
		if (Score > BestScore) {
			BestScore = Score;
			PlayerPrefs.SetInt ("BestScore", Score);
			PlayerPrefs.Save ();
		}
	}

	public void ShowPopUps () {
		// Only the day of the month is stored and compared. The first call ever shows the welcome
		// popup and adds 100 credits, and a later call on a different day number shows the daily
		// popup and adds 30.
		int currentD = DateTime.Now.Day;
		Debug.Log(currentD);
		Debug.Log(PlayerPrefs.GetInt("lastDayLogin"));
		if (PlayerPrefs.HasKey("lastDayLogin")) {
			if (PlayerPrefs.GetInt ("lastDayLogin") != currentD) {
				PlayerPrefs.SetInt ("lastDayLogin", currentD);
				CreditsManager.addCredits (30);
				dailyPopUp.SetActive (true);
			} else {
				PlayerPrefs.SetInt ("lastDayLogin", currentD);
			}
		} else {
			PlayerPrefs.SetInt ("lastDayLogin", currentD);
			welcomePopUp.SetActive (true);
			CreditsManager.addCredits (100);
		}
		PlayerPrefs.Save();
	}
	void getUnlockedStickers() {
		// Scans ids S01E00 through S01E08 and loads each one whose saved status reads "Unlocked".
		for (int i = 0; i < 9; i++) {
			string id = "S01E0" + i;
			if (PlayerPrefs.GetString (id + "status") == "Unlocked") {
				unlockedStickers.Add (id);
			}
		}
	}

	public bool isStickerUnlocked (string id) {
		// Both the in-memory list and the saved status must agree for a sticker to count as
		// unlocked.
		if ((unlockedStickers.Contains (id)) && (PlayerPrefs.GetString (id + "status") == "Unlocked")) {
			Debug.Log (id + " unlocked");
			return true;
		} else {
			return false;
		}
	}
	public void unlockSticker(string id) {
		if (!isStickerUnlocked (id)) {
			unlockedStickers.Add (id);

			PlayerPrefs.SetString (id + "status", "Unlocked");
			PlayerPrefs.SetString ("StickersNew", "New");
			PlayerPrefs.SetString ("stickersAlbumNew", "New");
			PlayerPrefs.Save ();

			newSticker.SetActive (true);

			// The text after the first five characters is parsed as the sticker number, so
			// "S01E03" passes 3.
			newSticker.transform.GetChild (1).GetComponent<newSticker> ().ShowSticker (int.Parse (id.Substring (5)));
		}
	}
}
