/*
 * Runs one timed level of a memory-matching game. Start shuffles 30 tile prefabs onto a grid,
 * Update turns each click into a first or second pick, and the revealCardTwo coroutine compares
 * the two picks, scoring matches with a rising combo bonus and hiding mismatches. OnGUI draws the
 * pause menu, the countdown text, the lose panel when the clock reaches zero, and the win panel
 * once numberOfTiles falls to zero. The pieces share state through fields rather than calls: hit
 * carries the raycast into the reveal methods, canClick blocks input while animations play, and
 * stopTimer and juegoFin pass control of the score display between OnGUI and the coroutine. On a
 * win the coroutine turns remaining seconds into bonus points, picks a star rating and stores a
 * new best in PlayerPrefs under recordL5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 [System.Serializable]
public class TileGeneratorLevel5 : MonoBehaviour 
{


/// <summary>
/// Star rating shown in the win panel; it is set only inside the time-bonus loop of revealCardTwo,
/// from the running totalScore.
/// </summary>
public string estrellasGanadas;
/// <summary>
/// Sound prefab spawned at this object's position on every click that hits a collider.
/// </summary>
public Transform sonidoTapCoin;
	public string textfieldstring = "Your name";
/////////////////
bool pauseEnabled;
	/// <summary>
	/// Holds a boxed bool and is cast with (bool) in OnGUI, so it must hold a bool by then; Start
	/// sets it to false before any OnGUI call.
	/// </summary>
	public object isPaused;
/////////////////
	 public int numberOfTiles = 30;
    
	/// <summary>
	/// Points from matches only; the time bonus is added later into totalScore, so this value stays
	/// unchanged during the end-of-level tally.
	/// </summary>
	public int scoreInt;
	 public string scoreTxt;
	 public string endTimeTxt;
	 /// <summary>
	 /// scoreInt plus one point per second left, counted up one step at a time by the win tally and
	 /// shown in the win panel.
	 /// </summary>
	 public int totalScore;
	public int scoreFinalL5;
	 public string textoScore = "Score";
	  public TextMesh comboText;
	 /// <summary>
	 /// Combo chain flags: revealCardTwo sets the first zero entry on each match and adds 3 plus
	 /// its index to the score, so the length must be at least 16 for the indexing to work.
	 /// </summary>
	 public int[] numeroTiempoON = new int[16];
	  /// <summary>
	  /// Becomes 1 once a record has been written, so the PlayerPrefs save and the "NEW RECORD"
	  /// label happen at most once.
	  /// </summary>
	  public int scoreGuardado;
	  /// <summary>
	  /// Effect prefab spawned twice at this object's position on every successful match.
	  /// </summary>
	  public  Transform fogata;
	        /// <summary>
	        /// Explosion prefab spawned on each matched tile and four more times for every combo
	        /// step.
	        /// </summary>
	        public Transform ollaExplo;
	 public string endGameTxt;
	 public string parejasTxt;
	  /// <summary>
	  /// Set to 1 on a win so OnGUI stops writing the live timer into the TextMesh while the
	  /// coroutine writes the bonus tally there.
	  /// </summary>
	  public int juegoFin;
	   public string tiempoTxt;
	public Transform sonidoGanar;
	public Transform sonidoMonedaMala;
	public Transform sonidoPerder;


	 private string text;
    /// <summary>
    /// Awake sets this to 103, which is added to countSeconds to give the level's starting seconds.
    /// </summary>
    private int startTime;
    /// <summary>
    /// Seconds left, recomputed in every OnGUI call until stopTimer is set; 0 means the player has
    /// lost.
    /// </summary>
    private int Seconds = 0;
    private int roundedSeconds = 0;
    private int txtSeconds = 0;
    private int txtMinutes = 0;
    /// <summary>
    /// Extra seconds added to the countdown; with the declared 0, the clock starts at 103.
    /// </summary>
    public int countSeconds = 0;
    /// <summary>
    /// Freezes Seconds once the level ends, either on time out or when the board is cleared.
    /// </summary>
    private bool stopTimer;
    
    private string porterminarTxt;
	public GUISkin miGUI;
	    /// <summary>
	    /// The collider object of the first pick; the tile's name and Animation sit on its parent,
	    /// and a null here means the next click is a first pick.
	    /// </summary>
	    public GameObject matchOne;
        /// <summary>
        /// Looping music object, destroyed on a win or a loss.
        /// </summary>
        public GameObject objetoAudioLoop;
	
	public string tileName1;
	/// <summary>
	/// tileName1 split on '_'; only element 0 is compared, so two tiles match when their parent
	/// names share the text before the first underscore.
	/// </summary>
	public string[] tName1;
	/// <summary>
	/// Input gate: Update ignores clicks while false, which keeps new picks out during the pause
	/// and during reveal, hide and delete animations.
	/// </summary>
	public bool canClick = true;
	
	public GameObject matchTwo;
	public string tileName2;
	public string[] tName2;
	
	/// <summary>
	/// Last raycast result; Update fills it before calling either reveal method, which read the
	/// picked object from it rather than from a parameter.
	/// </summary>
	public RaycastHit hit;
        /// <summary>
        /// Tile prefabs in pair order; Start reads indexes 0 to 29, so at least 30 entries are
        /// needed.
        /// </summary>
        public GameObject[] tileObjects;
	/// <summary>
	/// Grid slots built in Start, row by row with x changing fastest; only the first numberOfTiles
	/// slots receive tiles.
	/// </summary>
	public List<Vector3> tileLocations = new List<Vector3>(); 
	private bool showGraphicsDropDown;

	/// <summary>
	/// Lays out the board: builds the slot grid, shuffles prefabs into random slots, spawns them,
	/// then clears the combo chain.
	/// </summary>
	public virtual void Start () 
{
    isPaused = false;
    int i = 0;
    float y = 0;
    float x = 0;
    numberOfTiles = 30;
    GameObject[] shuffledTiles = new GameObject[numberOfTiles];
    y = -0.8f;
    // Rows start at y = -0.8 and step by 1, and columns at x = 0.2, each doubled when stored, so
    // the first slot is (0.4, -1.6, 0).
    for (; y < 6.8f; y += 1)
    {
        x = 0.2f;
        for (; x < 6.2f; x += 1)
        {
            tileLocations.Add(new Vector3(2 * x, 2 * y, 0));
            i = i + 1;
        }
    }
    // The float y is reused here as the count of prefabs placed so far.
    y = 0;
    i = 0;
    while (y < numberOfTiles)
    {
        // Random.Range with int bounds excludes the maximum, so i is a slot index from 0 to 29; an
        // occupied slot is simply drawn again.
        i = Random.Range(0, numberOfTiles);
        // Each prefab goes into a random empty slot, which gives a random order without
        // duplicates; the loop ends only after all 30 are placed.
        if (shuffledTiles[i] == null)
        {
            shuffledTiles[i] = tileObjects[(int)y];
            y = y + 1;
        }
    }
    y = 0;
    for (; y < numberOfTiles; y += 1)
    {
        // Slot y of the shuffled array is spawned at grid position y, so a prefab's random slot
        // index decides where it lands on the board.
        Instantiate(shuffledTiles[(int)y], tileLocations[(int)y], Quaternion.identity);
    }
    for (int i2 = 0; i2 < 16; i2++) numeroTiempoON[i2] = 0;
}

	/// <summary>
	/// Sends each left click to the first-pick or second-pick logic, but only while canClick allows
	/// input.
	/// </summary>
	public virtual void Update () 
	{
        if (canClick == true)
	    {
	    	if (Input.GetButtonDown("Fire1")) 
	    {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The else below belongs to the inner if, so clicks that hit nothing do nothing,
                // and a hit with matchOne already set starts the comparison coroutine.
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    if (!matchOne)
                {
					revealCardOne();
							Instantiate(sonidoTapCoin, transform.position, transform.rotation);
				}
				else
				{
					StartCoroutine(revealCardTwo());
							Instantiate(sonidoTapCoin, transform.position, transform.rotation);
				}
			}
        }
    }

/// <summary>
/// Called several times per frame; handles the pause menu, updates and shows the countdown, and
/// draws the lose or win panel based on Seconds and numberOfTiles.
/// </summary>
public virtual void OnGUI()
{
    // The pause button is hidden while Seconds is 100 or more, which with the default countdown is
    // about the first three seconds of the level.
    if (Seconds < 100)
	{
        // Pausing sets timeScale to 0; because timeSinceLevelLoad advances with scaled time, this
        // also freezes the countdown below.
        if (!((bool)(isPaused)) && GUI.Button(new Rect(10, 10, 42, 42), "| |"))
        {
            canClick = false;
                pauseEnabled = true;
                AudioListener.volume = 0;
                Time.timeScale = 0;
                Screen.showCursor = true;
                Time.timeScale = 0;
                isPaused = true;
        }
            if ((bool)(isPaused))
            {
            // The menu buttons are drawn only while paused, and each one undoes the pause the same
            // way before acting.
            GUI.Box(new Rect(Screen.width / 2 - 82, Screen.height / 2 - 120, 170, 220), "<size=20><color=white>PAUSE</color></size>");
                if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2 - 84, 120, 65), "<b><size=20><color=white>RESUME</color></size></b>"))
                {
					canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1;
                    isPaused = false;
                    // Resumir juego aca
                }
                // timeScale and AudioListener.volume are global and outlast a scene load, so they
                // are restored before reloading, or the new scene would start frozen and silent.
                if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2, 120, 40), "<b>RESTART</b>"))
                {
					canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1;
                    isPaused = false;

					Application.LoadLevel("MatchProject5");
             }
                if (GUI.Button(new Rect(Screen.width / 2 - 60, Screen.height / 2 + 45, 120, 40), "<b>SELECT LEVEL</b>"))
                {
					canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1;
                    isPaused = false;

					
					Application.LoadLevel("selectLevel");
                
				}
                // Drawn in the same rectangle as the pause button, so while paused that corner
                // becomes a resume control.
                if (GUI.Button(new Rect(10, 10, 42, 42), "<size=25>▻</size>"))
                {
					canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1;
                    isPaused = false;
                }
            }
        }
 //---------------------------------------------------- Fin Pausa -------------------------------
	if(miGUI)
		GUI.skin = miGUI;
	//Formatear tiempo
	roundedSeconds = Mathf.CeilToInt(Seconds);
	
	//mostrar en texto segundos
	txtSeconds = roundedSeconds % 60;
	

		//mostrar en texto minutos
	txtMinutes =roundedSeconds / 60;
	
    // When Seconds is 0 the text keeps its last formatted value, for example 103 seconds gives
    // "01:43".
    if (Seconds != 0)
    {
        text = string.Format("{0:00}:{1:00}", txtMinutes, txtSeconds);
        if (Seconds <= 10)
        {
            porterminarTxt = "El tiempo esta por terminarse, ¡APURATE!";
        }
    }
    scoreTxt = scoreInt.ToString();
    if (juegoFin != 1)
        GetComponent<TextMesh>().text = text + "\n   " + scoreTxt;
    if (!stopTimer)
    {
		// Seconds is countSeconds + 103 - time since load, truncated; after 2.5 seconds with
		// countSeconds 0, 100.5 becomes 100.
		float elapsed = Time.timeSinceLevelLoad - startTime;
        Seconds = (int)(countSeconds - elapsed);
    }
    // This check comes after the timer update, so the field's initial value of 0 never counts as a
    // loss; truncation keeps Seconds at 0 for the last second, and stopTimer then pins it there.
    if (Seconds == 0)
    {
        	canClick = false;
        GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 500, 600), string.Empty);
        GUI.Label(new Rect(Screen.width / 2 - 98, Screen.height / 2 - 100, 250, 70), "<size=19> The Time is over</size>");
        GUI.Label(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 40, 400, 70), "YOU LOSE");
        if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 10, 150, 45), "SELECT LEVEL"))
        {
			canClick = true;
			pauseEnabled = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Screen.showCursor = true;
            Time.timeScale = 1;
            isPaused = false;
				
				Application.LoadLevel("selectLevel");
            
        }
        // This block runs on every GUI call after time runs out, so the lose sound is cleared to
        // null after one spawn to play it only once.
        Destroy(objetoAudioLoop);
        if (sonidoPerder != null)
            Instantiate(sonidoPerder, transform.position, transform.rotation);
        sonidoPerder = null;
        stopTimer = true;
    }
    // The win panel shows the stars and totalScore as they change while the coroutine's bonus
    // tally runs.
    if (numberOfTiles == 0)
    {
        GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400), string.Empty);
        
        GUI.Label(new Rect(Screen.width / 2-70, Screen.height / 2 -111, 200, 70), "<color=#B18904><size=35>"+estrellasGanadas+"</size></color>");


         if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 10, 150, 45), "SELECT LEVEL"))
            {
				canClick = true;
				pauseEnabled = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Screen.showCursor = true;
                Time.timeScale = 1;
                isPaused = false;
					
					Application.LoadLevel("selectLevel");
                
            }
        // textoScore reads "Score" until a new record is saved, then "NEW RECORD", so the label
        // becomes for example "NEW RECORD: 190".
        GUI.Label(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 40, 400, 70), textoScore + ": " + totalScore);
        stopTimer = true;
    }
}
	
	/// <summary>
	/// The 103 seconds set here form the base of the countdown computed in OnGUI.
	/// </summary>
	public virtual void Awake()
	{
        startTime = 103;
	}
	
	 /// <summary>
	 /// First pick: stores the clicked object from hit, plays the reveal animation on its parent
	 /// and keeps the parent's name split for the later comparison.
	 /// </summary>
	 public virtual void revealCardOne() {
        matchOne = hit.transform.gameObject;
        tileName1 = matchOne.transform.parent.name;
        if (matchOne == null)
        {
            Debug.Log("No Object Found!");
        }
        else
        {
				matchOne.transform.parent.animation.Play("tileReveal");
				tName1 = tileName1.Split('_');
				Debug.Log (tName1);
		}
		}
	 /// <summary>
	 /// Second pick, run as a coroutine so it can wait for animations: it reveals the tile,
	 /// compares it with the first pick, scores or hides the pair, and finally clears both picks.
	 /// </summary>
	 public virtual IEnumerator revealCardTwo() {
        matchTwo = hit.transform.gameObject;
        tileName2 = matchTwo.transform.parent.name;
        if (matchTwo == null)
        {
            Debug.Log("No Object Found!");
        }
        else
        {
				matchTwo.transform.parent.animation.Play("tileReveal");
				tName2 = tileName2.Split('_');
				Debug.Log (tName2);
		}	
		
			// A pair needs equal name prefixes and two different objects; clicking the first tile
			// again fails the second test and is handled as a mismatch.
			if(tName1[0] == tName2[0] && matchOne != matchTwo)
			{
				// Clicks stay blocked from here until the delete animations and combo effects have
				// had time to play.
				canClick = false;
               yield return new WaitForSeconds(0.35f);
                    Instantiate(fogata, transform.position, transform.rotation);
                    Instantiate(fogata, transform.position, transform.rotation);
                    ////////////////
                    matchOne.transform.parent.animation.Play("tileDelete");
                    Instantiate(ollaExplo, matchOne.transform.position, transform.rotation);
                    ///////////////
                    matchTwo.transform.parent.animation.Play("tileDelete");
                       Instantiate(ollaExplo, matchTwo.transform.position, transform.rotation);
                    //aca sumar al score
                    if (numeroTiempoON[0] == 0)
                    {
                        numeroTiempoON[0] = 1;
                        scoreInt = scoreInt + 3;
                    }
                    else
                        if (numeroTiempoON[1] == 0)
                        {
                            numeroTiempoON[1] = 1;
                            scoreInt = scoreInt + 4;
                            // comboText is looked up here and in the mismatch branch; the later
                            // combo steps reuse the reference cached by one of those lookups.
                            comboText = (TextMesh)GameObject.Find("comboXBueno").GetComponent("TextMesh");
                            comboText.text = "     FIRST COMBO !";
                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                        }
                        else
                            if (numeroTiempoON[2] == 0)
                            {
                                numeroTiempoON[2] = 1;
                                scoreInt = scoreInt + 5;
                                comboText.text = " Double Combo x2";
                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                            }
                            else
                                if (numeroTiempoON[3] == 0)
                                {
                                    numeroTiempoON[3] = 1;
                                    scoreInt = scoreInt + 6;
                                    comboText.text = " Super Combo x3";
                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                }
                                else
                                    if (numeroTiempoON[4] == 0)
                                    {
                                        numeroTiempoON[4] = 1;
                                        scoreInt = scoreInt + 7;
                                        comboText.text = "  Mega Combo x4";
                                        Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                        Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                        Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                        Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                    }
                                    else
                                        if (numeroTiempoON[5] == 0)
                                        {
                                            numeroTiempoON[5] = 1;
                                            scoreInt = scoreInt + 8;
                                            comboText.text = " Ultra Combo x5";
                                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                        }
                                        else
                                            if (numeroTiempoON[6] == 0)
                                            {
                                                numeroTiempoON[6] = 1;
                                                scoreInt = scoreInt + 9;
                                                comboText.text = " Legend Combo x6";
                                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                            }
                                            else
                                                if (numeroTiempoON[7] == 0)
                                                {
                                                    numeroTiempoON[7] = 1;
                                                    scoreInt = scoreInt + 10;
                                                    comboText.text = "   King Combo x7";
                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                }
                                                else
                                                    if (numeroTiempoON[8] == 0)
                                                    {
                                                        numeroTiempoON[8] = 1;
                                                        scoreInt = scoreInt + 11;
                                                        comboText.text = "  Combo of god x8";
                                                        Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                        Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                        Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                        Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                    }
                                                    else
                                                        if (numeroTiempoON[9] == 0)
                                                        {
                                                            numeroTiempoON[9] = 1;
                                                            scoreInt = scoreInt + 12;
                                                            comboText.text = " Lucky combo x9";
                                                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                            Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                            Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                        }
                                                        else
                                                            if (numeroTiempoON[10] == 0)
                                                            {
                                                                numeroTiempoON[10] = 1;
                                                                scoreInt = scoreInt + 13;
                                                                comboText.text = "Clover combo x10";
                                                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                            }
                                                            else
                                                            {
                                                                if (numeroTiempoON[11] == 0)
                                                                {
                                                                    numeroTiempoON[11] = 1;
                                                                    scoreInt = scoreInt + 14;
                                                                    comboText.text = " Green combo x11";
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                }
                                                                else if (numeroTiempoON[12] == 0)
                                                                {
                                                                    numeroTiempoON[12] = 1;
                                                                    scoreInt = scoreInt + 15;
                                                                    comboText.text = "  Coin combo x12";
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                }
                                                                else if (numeroTiempoON[13] == 0)
                                                                {
                                                                    numeroTiempoON[13] = 1;
                                                                    scoreInt = scoreInt + 16;
                                                                    comboText.text = "  Irish combo x13";
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                }
                                                                else if (numeroTiempoON[14] == 0)
                                                                {
                                                                    numeroTiempoON[14] = 1;
                                                                    scoreInt = scoreInt + 17;
                                                                    comboText.text = "  Gold combo x14";
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                }
                                                                else if (numeroTiempoON[15] == 0)
                                                                {
                                                                    numeroTiempoON[15] = 1;
                                                                    scoreInt = scoreInt + 18;
                                                                    comboText.text = " $$$$$$ combo x15";
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-3.100F, 3.98370F, -2.78300F), transform.rotation);
                                                                    Instantiate(ollaExplo, new Vector3(-1.90000F, 3.98370F, -2.78300F), transform.rotation);
                                                                }
                                                            }
                                                                               // The board count drops only after this last wait,
                                                                               // so OnGUI shows the win panel after the pair's
                                                                               // effects have started.
                                                                               yield return new WaitForSeconds(0.25f);
		canClick = true;
		numberOfTiles = numberOfTiles - 2;
                    // Win handling: stop the music, play the win sound and hand the score display
                    // to this coroutine through juegoFin.
                    if (numberOfTiles == 0)
                    {
                        Debug.Log("End Game");
                        endGameTxt = "End Game";
                        Destroy(objetoAudioLoop);
                        Instantiate(sonidoGanar, transform.position, transform.rotation);
                        juegoFin = 1;
                        for (int cont = 0; cont < 16; cont++) 
                            numeroTiempoON[cont] = 0;         
					// The tally runs once per remaining second, one point each, every 0.06 s, so
					// 40 seconds left adds 40 points over 2.4 s; OnGUI sets stopTimer once
					// numberOfTiles is 0, which keeps Seconds fixed as the loop bound.
					totalScore = scoreInt;
                        int textoSegundos = Seconds;
                        int contador = 0;
                        while (contador < Seconds)
                        {
                            yield return new WaitForSeconds(0.060f);
                            textoSegundos--;
                            totalScore++;

                            // Star bands on the running total: up to 30 one star, 31-45 two, 46-62
                            // three, 63-80 four, above 80 five; 150 plus 40 is 190 and gives five.
                            if (totalScore <= 30)
                                estrellasGanadas = "★☆☆☆☆";
                            if (30 < totalScore && totalScore <= 45)
                                estrellasGanadas = "★★☆☆☆";
                            if (45 < totalScore && totalScore <= 62)
                                estrellasGanadas = "★★★☆☆";
                            if (62 < totalScore && totalScore <= 80)
                                estrellasGanadas = "★★★★☆";
                            if (80 < totalScore)
                                estrellasGanadas = "★★★★★";


                            // Pads single-digit seconds by hand: 7 gives "00:07", while 75 uses
                            // the mm:ss format and gives "01:15".
                            if (textoSegundos < 10)
                                GetComponent<TextMesh>().text = "00:0" + textoSegundos + "\n   " + totalScore;
                            else
                                GetComponent<TextMesh>().text = string.Format("{0:00}:{1:00}", textoSegundos / 60, textoSegundos % 60) + "\n   " + totalScore;
                            contador++;
                        }
                        scoreFinalL5 = totalScore;
                        // GetInt returns 0 when recordL5 has never been saved, so the first
                        // positive score on this level becomes the record.
                        if (scoreGuardado == 0 && scoreFinalL5 > PlayerPrefs.GetInt("recordL5"))
                        {
                            PlayerPrefs.SetInt("recordL5", scoreFinalL5);
                            Debug.Log(PlayerPrefs.GetInt("recordL5"));
                            scoreGuardado = 1;
                            textoScore = "NEW RECORD";
                        }
                    }
			}
			else
			{
                // Mismatch path: wait so the player can see the second tile, flip both back, then
                // reopen input and reset the combo label.
                canClick = false;
			yield return new WaitForSeconds(0.35f);
			matchOne.transform.parent.animation.Play("tileHide");
			matchTwo.transform.parent.animation.Play("tileHide");
			yield return new WaitForSeconds(0.5f);
					Instantiate(sonidoMonedaMala, transform.position, transform.rotation);
			canClick = true;
                        comboText = (TextMesh)GameObject.Find("comboXBueno").GetComponent("TextMesh");
                        comboText.text = "        Level 5";
                        // A miss clears only the first 12 entries of the chain, so the next match
                        // scores from index 0 again as long as the chain had not gone past index
                        // 11.
                        for (int cont2 = 0; cont2 < 12; cont2++)
                            numeroTiempoON[cont2] = 0;
			}
		// Clearing both picks makes the next click a first pick again; in the win case this
		// happens only after the bonus tally ends.
		matchOne = null;
		matchTwo = null;
	}

	public virtual void Main()
	{
		// Array.Resize keeps existing entries and pads with zeros or truncates to 16, which
		// matters because an array set in the Inspector can replace the declared one.
		System.Array.Resize(ref numeroTiempoON, 16);
	}
}
