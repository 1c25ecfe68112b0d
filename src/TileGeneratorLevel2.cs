/*
 * Runs one timed round of a tile-matching game. Start spawns 20 tile prefabs in shuffled order on
 * a grid. Update turns each mouse click that hits a collider into a first or second pick, and
 * revealCardTwo compares the two picks by the part of their parents' names before the first
 * underscore. A match deletes both tiles, adds a streak bonus tracked in numeroTiempoON and
 * subtracts two from numberOfTiles; a miss flips the tiles back and clears the streak. OnGUI draws
 * the countdown and score into this object's TextMesh, plus the pause menu and the lose or win
 * panel. The fields matchOne, hit, canClick, numberOfTiles and stopTimer carry the round's state
 * between these methods.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Keeps all state for one play of the level in fields. The revealCardTwo coroutine and OnGUI both
/// read and write numberOfTiles, Seconds and canClick, so the order in which they run within a
/// frame matters.
/// </summary>
[Serializable]
public class TileGeneratorLevel2 : MonoBehaviour
{
    /// <summary>
    /// Star text shown on the win panel; it is only assigned inside the time-bonus loop in
    /// revealCardTwo.
    /// </summary>
    public string estrellasGanadas;
    public Transform sonidoTapCoin;
    public string textfieldstring = "Your name";
    private bool pauseEnabled;
    /// <summary>
    /// Typed as object and always read through RuntimeServices.ToBool; Start and the pause buttons
    /// store a boxed bool in it.
    /// </summary>
    public object isPaused;
    /// <summary>
    /// Tiles still on the board. Start forces it to 20, each match subtracts 2, and OnGUI shows the
    /// win panel when it reaches 0.
    /// </summary>
    public int numberOfTiles = 20;
    /// <summary>
    /// Points from matches only; the time bonus is added later into totalScore.
    /// </summary>
    public int scoreInt;
    public string scoreTxt;
    public string endTimeTxt;
    public int totalScore;
    public int scoreFinalL2;
    public string textoScore = "Score";
    public TextMesh comboText;
    /// <summary>
    /// Streak flags. Slot k is set to 1 by the (k+1)th match in a row, and a miss clears them, so
    /// the first slot still 0 tells how long the current streak is.
    /// </summary>
    public Array numeroTiempoON = new Array();
    /// <summary>
    /// Becomes 1 once a new record is stored, so the record is written at most once per round.
    /// </summary>
    public int scoreGuardado;
    public Transform fogata;
    public Transform ollaExplo;
    public string endGameTxt;
    public string parejasTxt;
    /// <summary>
    /// Set to 1 when the board is cleared, which stops OnGUI from overwriting the TextMesh so the
    /// bonus countdown can drive it.
    /// </summary>
    public int juegoFin;
    public string tiempoTxt;
    public Transform sonidoGanar;
    public Transform sonidoMonedaMala;
    public Transform sonidoPerder;
    private string text;
    /// <summary>
    /// Set to 73 in Awake and subtracted from the elapsed level time, so it acts as a 73-second
    /// head start added to countSeconds.
    /// </summary>
    private int startTime;
    /// <summary>
    /// Remaining time as a truncated int; the value 0 ends the round as a loss.
    /// </summary>
    private int Seconds;
    private int roundedSeconds;
    private int txtSeconds;
    private int txtMinutes;
    public int countSeconds;
    /// <summary>
    /// Once true, OnGUI stops recomputing Seconds, so it keeps its last value.
    /// </summary>
    private bool stopTimer;
    private string porterminarTxt;
    public GUISkin miGUI;
    /// <summary>
    /// Object hit by the first pick. While it is null, the next hit click counts as a first pick;
    /// revealCardTwo clears it at the end.
    /// </summary>
    public GameObject matchOne;
    public GameObject objetoAudioLoop;
    public string tileName1;
    /// <summary>
    /// First tile's parent name split at underscores; only element 0 is compared.
    /// </summary>
    public Array tName1;
    /// <summary>
    /// False while paused, after time runs out and through the waits in revealCardTwo, so Update
    /// ignores clicks during those times.
    /// </summary>
    public bool canClick = true;
    public GameObject matchTwo;
    public string tileName2;
    public Array tName2;
    /// <summary>
    /// Filled by the raycast in Update and read by revealCardOne and revealCardTwo at once, before
    /// any yield.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// Prefabs spawned by Start, which reads indices 0 to 19, so this array needs at least 20
    /// entries. A pair is recognised by the text before the first underscore in the name of the hit
    /// object's parent.
    /// </summary>
    public GameObject[] tileObjects;
    public Array tileLocations = new Array();
    private bool showGraphicsDropDown;
    /// <summary>
    /// Builds the grid, shuffles and spawns the tiles, and clears the streak flags. The loops give
    /// y values -0.3, 0.7 … 4.7 and x values from 0.4 upward in steps of 1, each doubled in the
    /// position. tileIndex fills the grid row by row from the bottom, so slot 0 is (0.8, -0.6, 0)
    /// and slot 1 is (2.8, -0.6, 0).
    /// </summary>
    public virtual void Start()
    {
        isPaused = false;
        int tileIndex = 0;
        float y;
        float x;
        // Forced to 20 whatever the inspector says; the shuffle, the spawn loop and the win check
        // all depend on this count.
        numberOfTiles = 20;
        Array shuffledTiles = new Array();
        y = -0.3f;
        for (; y < 5.3f; y += 1)
        {
            x = 0.4f;
            for (; x < 5.4f; x += 1)
            {
                tileLocations[tileIndex] = new Vector3(2 * x, 2 * y, 0);
                tileIndex++;
            }
        }
        // Sized first so that the null test below can tell which of the 20 slots are still empty.
        shuffledTiles.length = numberOfTiles;
        y = 0;
        tileIndex = 0;
        // Shuffle by retrying, with y reused as the count of tiles already placed. Each pass draws
        // a random slot from 0 to 19, and tile y goes in only if that slot is empty, so a taken
        // slot just means another draw. The loop ends when all 20 slots are filled, needing more
        // draws as they fill up.
        while (y < numberOfTiles)
        {
            tileIndex = UnityEngine.Random.Range(0, numberOfTiles);
            if (shuffledTiles[tileIndex] == null)
            {
                shuffledTiles[tileIndex] = tileObjects[(int) y];
                y += 1;
            }
        }
        y = 0;
        // Shuffled tile i is spawned at grid slot i, so only the first 20 grid positions are used.
        for (; y < numberOfTiles; y += 1)
        {
            UnityEngine.Object.Instantiate((UnityEngine.Object) shuffledTiles[(int) y], (Vector3) tileLocations[(int) y], Quaternion.identity);
        }
        // Clears all 16 streak flags so the round starts with no streak.
        for (int i = 0; i < 16; i++)
            numeroTiempoON[i] = 0;
    }

    /// <summary>
    /// Takes at most one pick per Fire1 press. It does nothing unless clicks are allowed and the
    /// ray from the mouse hits a collider.
    /// </summary>
    public virtual void Update()
    {
        if (canClick == true && Input.GetButtonDown("Fire1"))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
            {
                // Whether matchOne is set decides which pick this click is.
                if (!matchOne)
                {
                    revealCardOne();
                    UnityEngine.Object.Instantiate(sonidoTapCoin, transform.position, transform.rotation);
                }
                else
                {
                    // The coroutine runs synchronously up to its first yield, so it reads hit from
                    // this raycast before a later click can overwrite it.
                    StartCoroutine_Auto(revealCardTwo());
                    UnityEngine.Object.Instantiate(sonidoTapCoin, transform.position, transform.rotation);
                }
            }
        }
    }

    /// <summary>
    /// Draws the pause button and menu, builds the timer text, and shows the lose or win panel. The
    /// timer is recomputed after the text is built, so the text shows the value from the previous
    /// call.
    /// </summary>
    public virtual void OnGUI()
    {
        // Pause is offered only while fewer than 70 seconds remain. With countSeconds 0 the count
        // starts near 73, so the button appears about three seconds in.
        if (Seconds < 70)
        {
            if (!RuntimeServices.ToBool(isPaused))
            {
                // Pausing sets the time scale to 0, mutes all audio through AudioListener.volume
                // and turns off picks.
                if (GUI.Button(new Rect(10, 10, 42, 42), "| |"))
                {
                    canClick = false;
                    pauseEnabled = true;
                    AudioListener.volume = 0;
                    Time.timeScale = 0;
                    Screen.showCursor = true;
                    Time.timeScale = 0;
                    isPaused = true;
                }
            }
            // Checked right after the pause button, so the menu appears in the same call as the
            // press.
            if (RuntimeServices.ToBool(isPaused))
            {
                GUI.Box(new Rect((Screen.width / 2) - 82, (Screen.height / 2) - 120, 170, 220), "<size=20><color=white>PAUSE</color></size>");
                if (GUI.Button(new Rect((Screen.width / 2) - 60, (Screen.height / 2) - 84, 120, 65), "<b><size=20><color=white>RESUME</color></size></b>"))
                {
                    canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1f;
                    isPaused = false;
                }
                // Time.timeScale and AudioListener.volume are global and outlive the scene, so
                // each exit restores them before loading.
                if (GUI.Button(new Rect((Screen.width / 2) - 60, (Screen.height / 2) - 0, 120, 40), "<b>RESTART</b>"))
                {
                    canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1f;
                    isPaused = false;
                    Application.LoadLevel("MatchProject2");
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 60, (Screen.height / 2) + 45, 120, 40), "<b>SELECT LEVEL</b>"))
                {
                    canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1f;
                    isPaused = false;
                    Application.LoadLevel("selectLevel");
                }
                // Same rectangle as the pause button but drawn only while paused, so the one spot
                // toggles pausing.
                if (GUI.Button(new Rect(10, 10, 42, 42), "<size=25>▻</size>"))
                {
                    canClick = true;
                    pauseEnabled = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    Screen.showCursor = true;
                    Time.timeScale = 1f;
                    isPaused = false;
                }
            }
        }
        if (miGUI)
        {
            GUI.skin = miGUI;
        }
        // Splits the count into minutes and seconds; for example, 75 becomes 1 and 15 and is shown
        // as 01:15.
        roundedSeconds = Mathf.CeilToInt(Seconds);
        txtSeconds = roundedSeconds % 60;
        txtMinutes = roundedSeconds / 60;
        // When Seconds is 0, text keeps its last value, so the displayed time freezes.
        if (Seconds != 0)
        {
            text = string.Format("{0:00}:{1:00}", txtMinutes, txtSeconds);
            if (Seconds <= 10)
            {
                porterminarTxt = "El tiempo esta por terminarse, ¡APURATE!";
            }
        }
        scoreTxt = scoreInt.ToString();
        // After a win the coroutine writes the TextMesh itself, so this update is skipped.
        if (juegoFin != 1)
        {
            GetComponent<TextMesh>().text = text + "\n   " + scoreTxt;
        }
        float num3;
        // Seconds = countSeconds − (elapsed − 73). For example, countSeconds 0 and 10.6 s elapsed
        // give (int)62.4 = 62. The cast truncates toward zero, so any value between −1 and 1 gives
        // 0 and the equality test below is reached.
        if (!stopTimer)
        {
            num3 = Time.timeSinceLevelLoad - startTime;
            Seconds = (int)(countSeconds - num3);
        }
        // The lose panel is redrawn on every call once Seconds is 0, and stopTimer keeps Seconds
        // there.
        if (Seconds == 0)
        {
            canClick = false;
            GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 200, 500, 600), string.Empty);
            GUI.Label(new Rect((Screen.width / 2) - 98, (Screen.height / 2) - 100, 250, 70), "<size=19> The Time is over</size>");
            GUI.Label(new Rect((Screen.width / 2) - 125, (Screen.height / 2) - 40, 400, 70), "YOU LOSE");
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 10, 150, 45), "SELECT LEVEL"))
            {
                canClick = true;
                pauseEnabled = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Screen.showCursor = true;
                Time.timeScale = 1f;
                isPaused = false;
                Application.LoadLevel("selectLevel");
            }
            UnityEngine.Object.Destroy(objetoAudioLoop);
            // sonidoPerder is cleared after the first spawn, so the loss sound plays once even
            // though this block runs on every call.
            if (sonidoPerder != null)
            {
                UnityEngine.Object.Instantiate(sonidoPerder, transform.position, transform.rotation);
            }
            sonidoPerder = null;
            stopTimer = true;
        }
        // Board cleared. Setting stopTimer freezes Seconds, which is also the bound of the bonus
        // loop in revealCardTwo.
        if (numberOfTiles == 0)
        {
            GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 200, 400, 400), string.Empty);
            GUI.Label(new Rect((Screen.width / 2) - 70, (Screen.height / 2) - 111, 200, 70), "<color=#B18904><size=35>" + estrellasGanadas + "</size></color>");
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 10, 150, 45), "SELECT LEVEL"))
            {
                canClick = true;
                pauseEnabled = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Screen.showCursor = true;
                Time.timeScale = 1f;
                isPaused = false;
                Application.LoadLevel("selectLevel");
            }
            GUI.Label(new Rect((Screen.width / 2) - 125, (Screen.height / 2) - 40, 400, 70), textoScore + ": " + totalScore);
            stopTimer = true;
        }
    }

    /// <summary>
    /// Runs before Start; the 73 becomes the head start in the timer formula in OnGUI.
    /// </summary>
    public virtual void Awake()
    {
        startTime = 73;
    }

    /// <summary>
    /// Records the first pick from the current hit: the object hit, its parent's name split at
    /// underscores, and the reveal animation, played on the parent that also carries the hide and
    /// delete animations.
    /// </summary>
    public virtual void revealCardOne()
    {
        matchOne = hit.transform.gameObject;
        tileName1 = matchOne.transform.parent.name;
        if (matchOne == null)
        {
            Debug.Log("No Object Found!");
        }
        else
        {
            matchOne.transform.parent.animation.Play("tileReveal");
            // "_"[0] is the char '_'. Element 0 of the split is the pair key compared in
            // revealCardTwo.
            tName1 = tileName1.Split("_"[0]);
            Debug.Log(tName1);
        }
    }

    /// <summary>
    /// Coroutine for the second pick. It reveals the tile, then either scores the pair or hides
    /// both tiles, and finally clears both picks so the next click starts a new pair. canClick
    /// stays false through the 0.35, 0.25 and 0.5 second waits, so Update cannot change hit or the
    /// picks during them.
    /// </summary>
    public virtual IEnumerator revealCardTwo()
    {
        matchTwo = hit.transform.gameObject;
        tileName2 = matchTwo.transform.parent.name;
        if (matchTwo == null)
        {
            Debug.Log("No Object Found!");
        }
        else
        {
            matchTwo.transform.parent.animation.Play("tileReveal");
            tName2 = tileName2.Split("_"[0]);
            Debug.Log(tName2);
        }
        // A match needs the same key on two different objects. Clicking the same tile twice fails
        // the second test, goes to the miss branch and hides the tile again.
        if (Equals(tName1[0], tName2[0]) && matchOne != matchTwo)
        {
            canClick = false;
            // Lets the reveal animation play before the delete effects start.
            yield return new WaitForSeconds(0.35f);
            UnityEngine.Object.Instantiate(fogata, transform.position, transform.rotation);
            UnityEngine.Object.Instantiate(fogata, transform.position, transform.rotation);
            matchOne.transform.parent.animation.Play("tileDelete");
            UnityEngine.Object.Instantiate(ollaExplo, matchOne.transform.position, transform.rotation);
            matchTwo.transform.parent.animation.Play("tileDelete");
            UnityEngine.Object.Instantiate(ollaExplo, matchTwo.transform.position, transform.rotation);
            // Streak ladder: the first unset flag k is set and adds k+2 points. Matches in a row
            // score 2, 3, 4 and so on, so three in a row give 2+3+4 = 9. Slots 0 to 11 are used,
            // and once all of them are set a match adds no points.
            if (Equals(numeroTiempoON[0], 0))
            {
                numeroTiempoON[0] = 1;
                scoreInt += 2;
            }
            else if (Equals(numeroTiempoON[1], 0))
            {
                numeroTiempoON[1] = 1;
                scoreInt += 3;
                // comboText is looked up only here and in the miss branch. The later rungs reuse
                // that reference, and because flags are set in order, this rung always comes
                // before them in a streak.
                comboText = (TextMesh) GameObject.Find("comboXBueno").GetComponent("TextMesh");
                comboText.text = "     FIRST COMBO !";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[2], 0))
            {
                numeroTiempoON[2] = 1;
                scoreInt += 4;
                comboText.text = " Double Combo x2";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[3], 0))
            {
                numeroTiempoON[3] = 1;
                scoreInt += 5;
                comboText.text = "  Super Combo x3";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[4], 0))
            {
                numeroTiempoON[4] = 1;
                scoreInt += 6;
                comboText.text = "   Mega Combo x4";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[5], 0))
            {
                numeroTiempoON[5] = 1;
                scoreInt += 7;
                comboText.text = "  Ultra Combo x5";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[6], 0))
            {
                numeroTiempoON[6] = 1;
                scoreInt += 8;
                comboText.text = "Legend Combo x6";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[7], 0))
            {
                numeroTiempoON[7] = 1;
                scoreInt += 9;
                comboText.text = "   King Combo x7";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[8], 0))
            {
                numeroTiempoON[8] = 1;
                scoreInt += 10;
                comboText.text = "Combo of god x8";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[9], 0))
            {
                numeroTiempoON[9] = 1;
                scoreInt += 11;
                comboText.text = "Impossible combo x9";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[10], 0))
            {
                numeroTiempoON[10] = 1;
                scoreInt += 12;
                comboText.text = "Hacker combo x10";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            else if (Equals(numeroTiempoON[11], 0))
            {
                numeroTiempoON[11] = 1;
                scoreInt += 13;
                comboText.text = "Green combo x11";
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
                UnityEngine.Object.Instantiate(ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
            }
            yield return new WaitForSeconds(0.25f);
            canClick = true;
            // The count drops only after the 0.25 s wait, so the win panel appears after the
            // delete effects have begun.
            numberOfTiles -= 2;
            if (numberOfTiles == 0)
            {
                Debug.Log("End Game");
                endGameTxt = "End Game";
                UnityEngine.Object.Destroy(objetoAudioLoop);
                UnityEngine.Object.Instantiate(sonidoGanar, transform.position, transform.rotation);
                // Stops OnGUI from writing the TextMesh, leaving the display to the loop below.
                juegoFin = 1;
                for (int cont = 0; cont < 16; cont++)
                    numeroTiempoON[cont] = 0;
                // Time bonus: one point per remaining second, added every 0.06 s. For example,
                // scoreInt 30 with 20 seconds left ends at 50, which is three stars.
                totalScore = scoreInt;
                int textoSegundos = Seconds;
                int contador = 0;
                while (contador < Seconds)
                {
                    yield return new WaitForSeconds(0.06f);
                    textoSegundos--;
                    totalScore++;
                    // Star bands: up to 25 gives one star, 26–40 two, 41–50 three, 51–65 four, and
                    // above 65 five. Stars are set only inside this loop, so with no seconds left
                    // estrellasGanadas keeps its earlier value.
                    if (totalScore <= 25)
                    {
                        estrellasGanadas = "★☆☆☆☆";
                    }
                    if (totalScore > 25 && totalScore <= 40)
                    {
                        estrellasGanadas = "★★☆☆☆";
                    }
                    if (totalScore > 40 && totalScore <= 50)
                    {
                        estrellasGanadas = "★★★☆☆";
                    }
                    if (totalScore > 50 && totalScore <= 65)
                    {
                        estrellasGanadas = "★★★★☆";
                    }
                    if (totalScore > 65)
                    {
                        estrellasGanadas = "★★★★★";
                    }
                    // Under ten seconds the text is built by hand, so 7 shows as 00:07; otherwise
                    // it uses mm:ss, so 75 shows as 01:15.
                    if (textoSegundos < 10)
                    {
                        GetComponent<TextMesh>().text = "00:0" + textoSegundos + "\n   " + totalScore;
                    }
                    else
                    {
                        GetComponent<TextMesh>().text = string.Format("{0:00}:{1:00}", textoSegundos / 60, textoSegundos % 60) + "\n   " + totalScore;
                    }
                    contador++;
                }
                scoreFinalL2 = totalScore;
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first finished round with
                // a positive score sets the record.
                if (scoreGuardado == 0 && scoreFinalL2 > PlayerPrefs.GetInt("recordL2"))
                {
                    PlayerPrefs.SetInt("recordL2", scoreFinalL2);
                    Debug.Log(PlayerPrefs.GetInt("recordL2"));
                    scoreGuardado = 1;
                    textoScore = "NEW RECORD";
                }
            }
        }
        else
        {
            // Miss: waits 0.35 s so both tiles are seen, plays the hide animations, waits 0.5 s
            // more, then reopens picks and resets the label.
            canClick = false;
            yield return new WaitForSeconds(0.35f);
            matchOne.transform.parent.animation.Play("tileHide");
            matchTwo.transform.parent.animation.Play("tileHide");
            yield return new WaitForSeconds(0.5f);
            UnityEngine.Object.Instantiate(sonidoMonedaMala, transform.position, transform.rotation);
            canClick = true;
            comboText = (TextMesh) GameObject.Find("comboXBueno").GetComponent("TextMesh");
            comboText.text = "        Level 2";
            // Clears only the first 12 flags, which are all the ladder reads, so the next match
            // scores 2 again.
            for (int cont2 = 0; cont2 < 12; cont2++)
                numeroTiempoON[cont2] = 0;
        }
        // Cleared last, after all waits, so Update treats the next hit as a first pick.
        matchOne = null;
        matchTwo = null;
    }

    /// <summary>
    /// Sets the streak list to 16 slots, matching the 16 indices that Start writes.
    /// </summary>
    public virtual void Main()
    {
        numeroTiempoON.length = 16;
    }

}
