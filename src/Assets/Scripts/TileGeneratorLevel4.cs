/*
 * Runs one timed round of a tile-matching memory game. Start lays 30 tile prefabs out on a grid in
 * shuffled order. Update turns mouse clicks into raycasts, and the two reveal methods compare the
 * first underscore-separated segment of the clicked tiles' parent names. A match deletes both
 * tiles and scores by the length of the current unbroken run of matches, which numeroTiempoON
 * tracks; a miss hides both tiles again and resets that run. OnGUI draws the pause menu, counts
 * the clock down, writes time and score to this object's TextMesh, and shows the lose or win box,
 * while canClick blocks input while a pair is being resolved.
 */
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class TileGeneratorLevel4 : MonoBehaviour {
	/// <summary>
	/// Star rating shown on the win box; it is assigned only inside the end-of-round countdown in
	/// revealCardTwo.
	/// </summary>
	public string estrellasGanadas;
	public Transform sonidoTapCoin;
	public string textfieldstring = "Your name";
	private bool pauseEnabled;
	/// <summary>
	/// Held as object and read through RuntimeServices.ToBool, so it is only ever assigned true or
	/// false here.
	/// </summary>
	public object isPaused;
	/// <summary>
	/// Tiles still on the board: Start forces it to 30, each match subtracts 2, and reaching 0 is
	/// what ends the round as a win.
	/// </summary>
	public int numberOfTiles = 30;
	public int scoreInt;
	public string scoreTxt;
	public string endTimeTxt;
	public int totalScore;
	public int scoreFinalL4;
	public string textoScore = "Score";
	public TextMesh comboText;
	/// <summary>
	/// One flag per step of the current run of matches: index i is set to 1 by the (i+1)-th
	/// consecutive match, and all 16 are cleared on a miss and at the end of the round.
	/// </summary>
	public UnityScript.Lang.Array numeroTiempoON = new UnityScript.Lang.Array();
	/// <summary>
	/// Becomes 1 once a new record has been written, so the record is saved at most once per scene
	/// load.
	/// </summary>
	public int scoreGuardado;
	public Transform fogata;
	public Transform ollaExplo;
	public string endGameTxt;
	public string parejasTxt;
	/// <summary>
	/// Set to 1 at the win; from then on OnGUI stops writing the TextMesh, so the countdown in
	/// revealCardTwo is the only writer.
	/// </summary>
	public int juegoFin;
	public string tiempoTxt;
	public Transform sonidoGanar;
	public Transform sonidoMonedaMala;
	public Transform sonidoPerder;
	private string text;
	/// <summary>
	/// Subtracted from Time.timeSinceLevelLoad; Awake fixes it at 113, which adds 113 to the
	/// clock's starting value.
	/// </summary>
	private int startTime;
	/// <summary>
	/// Whole seconds left, truncated toward zero by the int cast; exactly 0 means time is up.
	/// </summary>
	private int Seconds;
	private int roundedSeconds;
	private int txtSeconds;
	private int txtMinutes;
	public int countSeconds;
	/// <summary>
	/// Once true, Seconds is no longer recomputed and keeps its last value.
	/// </summary>
	private bool stopTimer;
	private string porterminarTxt;
	public GUISkin miGUI;
	public GameObject matchOne;
	public GameObject objetoAudioLoop;
	public string tileName1;
	public UnityScript.Lang.Array tName1;
	public bool canClick = true;
	public GameObject matchTwo;
	public string tileName2;
	public UnityScript.Lang.Array tName2;
	/// <summary>
	/// Raycast result written by Update and read by both reveal methods, so they must only run
	/// straight after a successful raycast.
	/// </summary>
	public RaycastHit hit;
	public GameObject[] tileObjects;
	public UnityScript.Lang.Array tileLocations = new UnityScript.Lang.Array();
	private bool showGraphicsDropDown;
	/// <summary>
	/// Fills the grid positions, places the tile prefabs in random slots, spawns them, and clears
	/// the combo flags. tileObjects needs at least numberOfTiles entries.
	/// </summary>
	public virtual void Start() {
		this.isPaused = false;
		int tileIndex = 0;
		float y = 0f;
		float x = 0f;
		this.numberOfTiles = 30;
		var shuffledTiles = new UnityScript.Lang.Array();
		y = -0.8f;
		// Rows start at y = -0.8 and columns at x = 0.2, each stepping by 1, and both are then
		// doubled, so neighbouring tiles sit 2 units apart; the first slot is (0.4, -1.6, 0). More
		// slots may be filled than are used, since only indices below numberOfTiles are read
		// later.
		while (y < 6.8f) {
			x = 0.2f;
			while (x < 6.2f) {
				this.tileLocations[tileIndex] = new Vector3(2f * x, 2f * y, 0f);
				tileIndex++;
				x += 1f;
			}
			y += 1f;
		}
		shuffledTiles.length = this.numberOfTiles;
		y = 0f;
		tileIndex = 0;
		// Rejection shuffle: pick a random slot in 0..29 (Random.Range excludes its int maximum)
		// and place the next prefab only if that slot is still empty, so each placed prefab takes
		// a distinct slot. Later prefabs need more draws as the slots fill up.
		while (y < this.numberOfTiles) {
			tileIndex = Random.Range(0, this.numberOfTiles);
			if (shuffledTiles[tileIndex] == null) {
				shuffledTiles[tileIndex] = this.tileObjects[(int)y];
				y += 1f;
			}
		}
		y = 0f;
		// Slot i of the shuffled list is spawned at grid position i.
		while (y < this.numberOfTiles) {
			UnityEngine.Object.Instantiate((UnityEngine.Object)shuffledTiles[(int)y], (Vector3)this.tileLocations[(int)y], Quaternion.identity);
			y += 1f;
		}
		// Clearing every combo flag makes the first match of the round score 2.
		for (int i = 0; i < 16; i++) {
			this.numeroTiempoON[i] = 0;
		}
	}
	/// <summary>
	/// Each click while canClick is true casts a ray from the mouse. A hit reveals the first card
	/// if none is held; otherwise it starts the coroutine that reveals and judges the second card.
	/// Clicks that hit nothing are ignored.
	/// </summary>
	public virtual void Update() {
		if (this.canClick == true && Input.GetButtonDown("Fire1")) {
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The reveal methods read hit.transform.parent, so clickable colliders must be
			// children of the objects whose names carry the pair key.
			if (Physics.Raycast(ray, out this.hit, float.PositiveInfinity)) {
				if (!this.matchOne) {
					this.revealCardOne();
					UnityEngine.Object.Instantiate(this.sonidoTapCoin, this.transform.position, this.transform.rotation);
				} else {
					// revealCardTwo sets canClick to false before its first yield, so no further
					// click is taken until the pair is resolved.
					this.StartCoroutine_Auto(this.revealCardTwo());
					UnityEngine.Object.Instantiate(this.sonidoTapCoin, this.transform.position, this.transform.rotation);
				}
			}
		}
	}
	/// <summary>
	/// Draws the pause menu, the HUD text and the end boxes, and advances the clock. Because
	/// pausing sets Time.timeScale to 0, Time.timeSinceLevelLoad stops as well, and the countdown
	/// freezes with it.
	/// </summary>
	public virtual void OnGUI() {
		// The pause button appears only while fewer than 110 seconds remain, which includes 0.
		if (this.Seconds < 110) {
			// Pausing mutes the AudioListener and stops time; each exit path below sets both back
			// to 1 before it resumes or loads a scene.
			if (!RuntimeServices.ToBool(this.isPaused) && GUI.Button(new Rect(10f, 10f, 42f, 42f), "| |")) {
				this.canClick = false;
				this.pauseEnabled = true;
				AudioListener.volume = 0f;
				Time.timeScale = 0f;
				Screen.showCursor = true;
				Time.timeScale = 0f;
				this.isPaused = true;
			}
			if (RuntimeServices.ToBool(this.isPaused)) {
				GUI.Box(new Rect(Screen.width / 2 - 82, Screen.height / 2 - 120, 170f, 220f), "<size=20><color=white>PAUSE</color></size>");
				if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2 - 84, 120f, 65f), "<b><size=20><color=white>RESUME</color></size></b>")) {
					this.canClick = true;
					this.pauseEnabled = false;
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Screen.showCursor = true;
					Time.timeScale = 1f;
					this.isPaused = false;
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2, 120f, 40f), "<b>RESTART</b>")) {
					this.canClick = true;
					this.pauseEnabled = false;
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Screen.showCursor = true;
					Time.timeScale = 1f;
					this.isPaused = false;
					Application.LoadLevel("MatchProject4");
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2 + 45, 120f, 40f), "<b>SELECT LEVEL</b>")) {
					this.canClick = true;
					this.pauseEnabled = false;
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Screen.showCursor = true;
					Time.timeScale = 1f;
					this.isPaused = false;
					Application.LoadLevel("selectLevel");
				}
				// Drawn on the same rectangle as the pause button, which is hidden while paused,
				// so it acts as a second resume button.
				if (GUI.Button(new Rect(10f, 10f, 42f, 42f), "<size=25>▻</size>")) {
					this.canClick = true;
					this.pauseEnabled = false;
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Screen.showCursor = true;
					Time.timeScale = 1f;
					this.isPaused = false;
				}
			}
		}
		if (this.miGUI) {
			GUI.skin = this.miGUI;
		}
		// Example: Seconds = 75 gives 01:15. This uses the value from the previous call, because
		// Seconds is updated further down, and at 0 the text is not rebuilt, so the last shown
		// time stays on screen.
		this.roundedSeconds = Mathf.CeilToInt(this.Seconds);
		this.txtSeconds = this.roundedSeconds % 60;
		this.txtMinutes = this.roundedSeconds / 60;
		if (this.Seconds != 0) {
			this.text = string.Format("{0:00}:{1:00}", this.txtMinutes, this.txtSeconds);
			if (this.Seconds <= 10) {
				this.porterminarTxt = "El tiempo esta por terminarse, ¡APURATE!";
			}
		}
		this.scoreTxt = this.scoreInt.ToString();
		if (this.juegoFin != 1) {
			// Skipped after a win so the end-of-round countdown can write the TextMesh instead.
			this.GetComponent<TextMesh>().text = this.text + "\n   " + this.scoreTxt;
		}
		if (!this.stopTimer) {
			// Seconds = countSeconds + startTime − time since load, truncated; with countSeconds 7
			// it reads 120 at load and 119 one second later.
			float elapsed = Time.timeSinceLevelLoad - this.startTime;
			this.Seconds = (int)(this.countSeconds - elapsed);
		}
		// Time-up needs Seconds to be exactly 0; stopTimer then freezes it there, so this box is
		// drawn on every later call.
		if (this.Seconds == 0) {
			this.canClick = false;
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 500f, 600f), string.Empty);
			GUI.Label(new Rect(Screen.width / 2 - 98, Screen.height / 2 - 100, 250f, 70f), "<size=19> The Time is over</size>");
			GUI.Label(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 40, 400f, 70f), "YOU LOSE");
			if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 10, 150f, 45f), "SELECT LEVEL")) {
				this.canClick = true;
				this.pauseEnabled = false;
				Time.timeScale = 1f;
				AudioListener.volume = 1f;
				Screen.showCursor = true;
				Time.timeScale = 1f;
				this.isPaused = false;
				Application.LoadLevel("selectLevel");
			}
			UnityEngine.Object.Destroy(this.objetoAudioLoop);
			if (this.sonidoPerder != null) {
				UnityEngine.Object.Instantiate(this.sonidoPerder, this.transform.position, this.transform.rotation);
			}
			// Clearing the reference makes the lose sound spawn only on the first call that
			// reaches zero.
			this.sonidoPerder = null;
			this.stopTimer = true;
		}
		// Win box. The star string and totalScore it shows are filled in by revealCardTwo's
		// countdown, and textoScore reads NEW RECORD if a record was saved.
		if (this.numberOfTiles == 0) {
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400f, 400f), string.Empty);
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 111, 200f, 70f), "<color=#B18904><size=35>" + this.estrellasGanadas + "</size></color>");
			if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 10, 150f, 45f), "SELECT LEVEL")) {
				this.canClick = true;
				this.pauseEnabled = false;
				Time.timeScale = 1f;
				AudioListener.volume = 1f;
				Screen.showCursor = true;
				Time.timeScale = 1f;
				this.isPaused = false;
				Application.LoadLevel("selectLevel");
			}
			GUI.Label(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 40, 400f, 70f), this.textoScore + ": " + this.totalScore);
			this.stopTimer = true;
		}
	}
	public virtual void Awake() {
		this.startTime = 113;
	}
	/// <summary>
	/// Stores the hit object as the first card, plays the reveal animation on its parent, and
	/// splits the parent's name on underscores; only the first segment is compared later.
	/// </summary>
	public virtual void revealCardOne() {
		this.matchOne = this.hit.transform.gameObject;
		this.tileName1 = this.matchOne.transform.parent.name;
		if (this.matchOne == null) {
			Debug.Log("No Object Found!");
		} else {
			this.matchOne.transform.parent.animation.Play("tileReveal");
			this.tName1 = this.tileName1.Split(new char[] { '_' });
			Debug.Log(this.tName1);
		}
	}
	/// <summary>
	/// Coroutine that reveals the second card and resolves the pair. Two cards match when their
	/// parents' first name segments are equal (Equals compares string values) and they are
	/// different objects, so clicking the same card twice counts as a miss.
	/// </summary>
	public virtual IEnumerator revealCardTwo() {
		this.matchTwo = this.hit.transform.gameObject;
		this.tileName2 = this.matchTwo.transform.parent.name;
		if (this.matchTwo == null) {
			Debug.Log("No Object Found!");
		} else {
			this.matchTwo.transform.parent.animation.Play("tileReveal");
			this.tName2 = this.tileName2.Split(new char[] { '_' });
			Debug.Log(this.tName2);
		}
		if (Equals(this.tName1[0], this.tName2[0]) && this.matchOne != this.matchTwo) {
			// Clicks stay blocked for the whole resolution; the 0.35 s wait lets the second card
			// be seen before both are removed.
			this.canClick = false;
			yield return new WaitForSeconds(0.35f);
			UnityEngine.Object.Instantiate(this.fogata, this.transform.position, this.transform.rotation);
			UnityEngine.Object.Instantiate(this.fogata, this.transform.position, this.transform.rotation);
			this.matchOne.transform.parent.animation.Play("tileDelete");
			UnityEngine.Object.Instantiate(this.ollaExplo, this.matchOne.transform.position, this.transform.rotation);
			this.matchTwo.transform.parent.animation.Play("tileDelete");
			UnityEngine.Object.Instantiate(this.ollaExplo, this.matchTwo.transform.position, this.transform.rotation);
			// The first unset flag decides the points, so the k-th consecutive match scores k+1
			// and shows its combo label. Example: three matches in a row give 2 + 3 + 4 = 9, and
			// clearing all 15 pairs without a miss gives 2 through 16, which is 135.
			if (Equals(this.numeroTiempoON[0], 0)) {
				this.numeroTiempoON[0] = 1;
				this.scoreInt += 2;
			} else if (Equals(this.numeroTiempoON[1], 0)) {
				this.numeroTiempoON[1] = 1;
				this.scoreInt += 3;
				// comboText is looked up only here and in the miss branch. The later branches
				// reuse it, which works because they are reached only after this branch has run
				// since the last reset.
				this.comboText = (TextMesh)GameObject.Find("comboXBueno").GetComponent("TextMesh");
				this.comboText.text = "     FIRST COMBO !";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[2], 0)) {
				this.numeroTiempoON[2] = 1;
				this.scoreInt += 4;
				this.comboText.text = " Double Combo x2";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[3], 0)) {
				this.numeroTiempoON[3] = 1;
				this.scoreInt += 5;
				this.comboText.text = " Super Combo x3";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[4], 0)) {
				this.numeroTiempoON[4] = 1;
				this.scoreInt += 6;
				this.comboText.text = "  Mega Combo x4";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[5], 0)) {
				this.numeroTiempoON[5] = 1;
				this.scoreInt += 7;
				this.comboText.text = " Ultra Combo x5";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[6], 0)) {
				this.numeroTiempoON[6] = 1;
				this.scoreInt += 8;
				this.comboText.text = " Legend Combo x6";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[7], 0)) {
				this.numeroTiempoON[7] = 1;
				this.scoreInt += 9;
				this.comboText.text = "   King Combo x7";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[8], 0)) {
				this.numeroTiempoON[8] = 1;
				this.scoreInt += 10;
				this.comboText.text = "  Combo of god x8";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[9], 0)) {
				this.numeroTiempoON[9] = 1;
				this.scoreInt += 11;
				this.comboText.text = " Lucky combo x9";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else if (Equals(this.numeroTiempoON[10], 0)) {
				this.numeroTiempoON[10] = 1;
				this.scoreInt += 12;
				this.comboText.text = "Clover combo x10";
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
				UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
			} else {
				if (Equals(this.numeroTiempoON[11], 0)) {
					this.numeroTiempoON[11] = 1;
					this.scoreInt += 13;
					this.comboText.text = " Green combo x11";
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				} else if (Equals(this.numeroTiempoON[12], 0)) {
					this.numeroTiempoON[12] = 1;
					this.scoreInt += 14;
					this.comboText.text = "  Coin combo x12";
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				} else if (Equals(this.numeroTiempoON[13], 0)) {
					this.numeroTiempoON[13] = 1;
					this.scoreInt += 15;
					this.comboText.text = "  Irish combo x13";
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				} else if (Equals(this.numeroTiempoON[14], 0)) {
					this.numeroTiempoON[14] = 1;
					this.scoreInt += 16;
					this.comboText.text = "  Gold combo x14";
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				} else if (Equals(this.numeroTiempoON[15], 0)) {
					this.numeroTiempoON[15] = 1;
					this.scoreInt += 17;
					this.comboText.text = " Finish combo x15";
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-3.1f, 3.9837f, -2.783f), this.transform.rotation);
					UnityEngine.Object.Instantiate(this.ollaExplo, new Vector3(-1.9f, 3.9837f, -2.783f), this.transform.rotation);
				}
			}
			// The tile count drops only after this wait, so the win check runs 0.6 s after the
			// last pair was clicked.
			yield return new WaitForSeconds(0.25f);
			this.canClick = true;
			this.numberOfTiles -= 2;
			if (this.numberOfTiles == 0) {
				Debug.Log("End Game");
				this.endGameTxt = "End Game";
				UnityEngine.Object.Destroy(this.objetoAudioLoop);
				UnityEngine.Object.Instantiate(this.sonidoGanar, this.transform.position, this.transform.rotation);
				this.juegoFin = 1;
				for (int cont = 0; cont < 16; cont++) {
					this.numeroTiempoON[cont] = 0;
				}
				// Time bonus: one point per remaining second, added every 0.06 s while the shown
				// time counts down. Example: scoreInt 40 with 20 seconds left ends at 60, which is
				// three stars.
				this.totalScore = this.scoreInt;
				int textoSegundos = this.Seconds;
				int contador = 0;
				// The bound rereads Seconds on each pass; OnGUI stops updating it once it sees
				// numberOfTiles at 0. If no time is left the loop does not run, and the star
				// string is never set.
				while (contador < this.Seconds) {
					yield return new WaitForSeconds(0.06f);
					textoSegundos--;
					this.totalScore++;
					// Stars by total: up to 30 gives one, 31–45 two, 46–62 three, 63–80 four,
					// above 80 five.
					if (this.totalScore <= 30) {
						this.estrellasGanadas = "★☆☆☆☆";
					}
					if (this.totalScore > 30 && this.totalScore <= 45) {
						this.estrellasGanadas = "★★☆☆☆";
					}
					if (this.totalScore > 45 && this.totalScore <= 62) {
						this.estrellasGanadas = "★★★☆☆";
					}
					if (this.totalScore > 62 && this.totalScore <= 80) {
						this.estrellasGanadas = "★★★★☆";
					}
					if (this.totalScore > 80) {
						this.estrellasGanadas = "★★★★★";
					}
					// Below 10 the seconds get a leading zero by hand; otherwise minutes and
					// seconds are formatted, so 75 shows 01:15.
					if (textoSegundos < 10) {
						this.GetComponent<TextMesh>().text = "00:0" + textoSegundos + "\n   " + this.totalScore;
					} else {
						this.GetComponent<TextMesh>().text = string.Format("{0:00}:{1:00}", textoSegundos / 60, textoSegundos % 60) + "\n   " + this.totalScore;
					}
					contador++;
				}
				this.scoreFinalL4 = this.totalScore;
				// PlayerPrefs.GetInt returns 0 when recordL4 is absent, so any positive first
				// score is saved.
				if (this.scoreGuardado == 0 && this.scoreFinalL4 > PlayerPrefs.GetInt("recordL4")) {
					PlayerPrefs.SetInt("recordL4", this.scoreFinalL4);
					Debug.Log(PlayerPrefs.GetInt("recordL4"));
					this.scoreGuardado = 1;
					this.textoScore = "NEW RECORD";
				}
			}
		} else {
			// Miss: after 0.35 s both cards play their hide animation. After another 0.5 s the
			// miss sound plays, clicks resume, the combo label resets and every combo flag is
			// cleared, so the next match scores 2 again.
			this.canClick = false;
			yield return new WaitForSeconds(0.35f);
			this.matchOne.transform.parent.animation.Play("tileHide");
			this.matchTwo.transform.parent.animation.Play("tileHide");
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Object.Instantiate(this.sonidoMonedaMala, this.transform.position, this.transform.rotation);
			this.canClick = true;
			this.comboText = (TextMesh)GameObject.Find("comboXBueno").GetComponent("TextMesh");
			this.comboText.text = "        Level 4";
			for (int cont2 = 0; cont2 < 16; cont2++) {
				this.numeroTiempoON[cont2] = 0;
			}
		}
		// Clearing both cards makes the next click in Update start a new pair.
		this.matchOne = null;
		this.matchTwo = null;
	}
	/// <summary>
	/// Sizes the combo flag array to the 16 entries that the combo chain indexes.
	/// </summary>
	public virtual void Main() {
		this.numeroTiempoON.length = 16;
	}
}
