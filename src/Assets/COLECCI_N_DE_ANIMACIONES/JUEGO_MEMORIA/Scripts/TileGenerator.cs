using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class TileGenerator : MonoBehaviour {
	public string estrellasGanadas;
	public Transform sonidoTapCoin;
	public string textfieldstring= "Your name";
	private bool pauseEnabled;
	public object isPaused;
	public int numberOfTiles= 16;	
	public int scoreInt;//puntos que se obtienen en el juego
	public string scoreTxt;
	
	public string endTimeTxt;
 
	public int totalScore;//puntos totales
	
	public int scoreFinalL1;//para guardar los puntos del nivel
	
	public string textoScore= "Score";//texto que muestra en pantalla final
	public TextMesh comboText;
	
	/// <summary>
	/// One flag per combo step, 0 meaning the step has not been reached yet. Start fills 16
	/// entries.
	/// </summary>
	public Array numeroTiempoON= new Array();
	public int scoreGuardado;
	
	public Transform fogata;
	public Transform ollaExplo;
	
	public string endGameTxt;
	public string parejasTxt;
	public int juegoFin;
	public string tiempoTxt;
	
	public Transform sonidoGanar;
	public Transform sonidoMonedaMala;
	public Transform sonidoPerder;
	
	private string text;
	
	private int startTime;
	private int Seconds;
	
	private int roundedSeconds;
    	private int txtSeconds;
    	private int txtMinutes;
	public int countSeconds;//tiempo del juego en el juego
 
	private bool stopTimer;
 
	private string porterminarTxt;
	
	public GUISkin miGUI;
 
	public GameObject matchOne;//para mostrar las dos tiles medio segundo
	public GameObject objetoAudioLoop;
	public string tileName1;
	public Array tName1;
	public bool canClick= true;
	public GameObject matchTwo;
	public string tileName2;
	public Array tName2;
	public RaycastHit hit;
	public GameObject[] tileObjects;//Array with tile objects
	public Array tileLocations = new Array();//Array where the tiles will be generated
	private bool showGraphicsDropDown;
	
	// Use this for initialization
	public virtual void Start () {
		isPaused = false;
		int counter = 0;
		float i = 0;
		int j = 0;//Used to run thru rows
		numberOfTiles = 16;//El numero de manzanas generadas
		Array genTile = new Array();
		
		//Position the camera over the board
		Camera.main.transform.position = new Vector3( 2.25f, 2.25f, -8f );
		
		//Where we set the locations for the tiles
		//Two for-loops set the locations for a 4x4 grid
		i = -0.3f;
		// Rows use i = -0.3, 0.7, 1.7, 2.7 and columns j = 1..4, giving y = -0.6, 1.4, 3.4, 5.4
		// and x = 2, 4, 6, 8: exactly 16 slots, which must match numberOfTiles.
		for(; i < 3.3f; i += 1) {
			j = 1;
			for(; j < 5; j++) {
				tileLocations[counter]=(new Vector3((float)( 2*j ),(float)( 2*i),0f));//The distance from one tile to the other
                counter++;
			}
		}
		
		//Shuffle the tile objects into random slots
		genTile.length=numberOfTiles;
		i = 0;
		int randomIndex = 0;
		// Rejection sampling: draw random slots until an empty one turns up, so each of the first
		// 16 tileObjects is placed exactly once. tileObjects needs at least numberOfTiles entries.
		while(i<numberOfTiles){
			randomIndex =Random.Range(0,numberOfTiles);
			if(genTile[randomIndex] == null){
				genTile[randomIndex] = tileObjects[(int)i];
				i+=1;
			}
		}
		//Instantiate each shuffled tile at its location
		for(i=0;i<numberOfTiles;i+=1){ 
			Instantiate((GameObject)genTile[(int)i], (Vector3)tileLocations[(int)i], Quaternion.identity);
		}
		
		for (int m=0; m<16; m++)
			numeroTiempoON[m]=0;
	}
	

	/// <summary>
	/// A click with no tile selected reveals the first card. A click with one already selected
	/// starts the pair check.
	/// </summary>
	public virtual void Update () {
		if(canClick == true && Input.GetButtonDown("Fire1")){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, float.PositiveInfinity)){
				//No match (init as NULL)
				if(!matchOne){//If there is not a match1
					 revealCardOne();
					Instantiate (sonidoTapCoin, transform.position, transform.rotation);
				}
				else {//if(matchOne)
					StartCoroutine(revealCardTwo());
					Instantiate (sonidoTapCoin, transform.position, transform.rotation);
				}
			}
		}
	}

	
	public virtual void  OnGUI (){
		// The pause button and menu appear only while Seconds is below 60.
		if(Seconds< 60)
		{
			if(!Boo.Lang.Runtime.RuntimeServices.ToBool(isPaused) && GUI.Button(new Rect (10,10,42,42), "| |")){
				canClick=false;
				pauseEnabled = true;
				AudioListener.volume = 0;
				// timeScale 0 also stalls the WaitForSeconds steps in revealCardTwo until the game
				// resumes.
				Time.timeScale = 0;
				Screen.showCursor = true;
				Time.timeScale = 0;
				isPaused =true;
			}//Pause Button
			if(Boo.Lang.Runtime.RuntimeServices.ToBool(isPaused)){//pauses audio and video and presents the user with options
				GUI.Box(new Rect(Screen.width/2-82, Screen.height/2-120, 170, 220), "<size=20><color=white>PAUSE</color></size>");//Pause label
	            	
	            		if(GUI.Button(new Rect(Screen.width/2-60, Screen.height/2-84, 120, 65), "<b><size=20><color=white>RESUME</color></size></b>")){
				        		canClick =true;
								pauseEnabled = false;
								Time.timeScale = 1;
								AudioListener.volume = 1;
								Screen.showCursor = true;
								Time.timeScale = 1.0f;
								isPaused = false;

			            		}//resume button
			            
			            // Make the second button.
		            		if(GUI.Button(new Rect(Screen.width/2-60, Screen.height/2-0, 120, 40), "<b>RESTART</b>")){
				        		// Time.timeScale is global and survives a scene load, so it is
				        		// restored before LoadLevel.
				        		canClick =true;
								pauseEnabled = false;
								Time.timeScale = 1;
								AudioListener.volume = 1;
								Screen.showCursor = true;
								Time.timeScale = 1.0f;
								isPaused = false;
								Application.LoadLevel ("MatchProject1");
		            		}//restart button
		            
		            		// Make the 3th button.
		            		if(GUI.Button(new Rect(Screen.width/2-60, Screen.height/2+45, 120, 40), "<b>SELECT LEVEL</b>")){
				        		canClick =true;
								pauseEnabled = false;
								Time.timeScale = 1;
								AudioListener.volume = 1;
								Screen.showCursor = true;
								Time.timeScale = 1.0f;
								isPaused = false;
								Application.LoadLevel ("selectLevel");
		            		}//level menu button
		            		
		            		// Same rect as the pause button, which is hidden while paused, so this
		            		// spot toggles between pause and resume.
		            		if(GUI.Button(new Rect(10, 10, 42, 42), "<size=25>▻</size>")){
				        		canClick =true;
								pauseEnabled = false;
								Time.timeScale = 1;
								AudioListener.volume = 1;
								Screen.showCursor = true;
								Time.timeScale = 1.0f;
								isPaused = false;
		            		}//resume button
				}//PAUSE MENU
		}
		
		if (miGUI)
            		GUI.skin = miGUI;
		// round the time (display as seconds, rounded up)
		roundedSeconds = Mathf.CeilToInt(Seconds);
 
        //calculate seconds shown (60 second rollover)
        txtSeconds = roundedSeconds % 60;
 
        //calculate minutes shown
        txtMinutes = roundedSeconds / 60;
 
        if (Seconds != 0)
        {
            //build the string
            text = string.Format("{0:00}:{1:00}", txtMinutes, txtSeconds);
            if (Seconds <= 10)
            {
            	porterminarTxt = "El tiempo esta por terminarse, ¡APURATE!";
            }
        }
		scoreTxt=scoreInt.ToString();
		// Once juegoFin is 1, the end-game coroutine owns the TextMesh text.
		if (juegoFin != 1)
            GetComponent<TextMesh>().text = text + "\n   " + scoreTxt;
		
		if (!stopTimer)
		{
			// Seconds drops by one for each second of level time. The int cast truncates toward
			// zero.
			float t = Time.timeSinceLevelLoad - startTime;
        	Seconds = (int)(countSeconds-t);
		}
		
		if (Seconds == 0){//CRONOMETRO TERMINA- COSAS QUE PASAN CUANDO SE TERMINA EL JUEGO
			
			canClick=false;
			GUI.Box(new Rect(Screen.width/2-200, Screen.height/2-200, 500, 600), "");
			
			GUI.Label(new Rect(Screen.width/2-98, Screen.height/2-100, 250, 70), "<size=19> The Time is over</size>");
			GUI.Label(new Rect(Screen.width/2-125, Screen.height/2-40, 400, 70), "YOU LOSE");
			
			if(GUI.Button(new Rect(Screen.width/2-40, Screen.height/2+10, 150, 45), "SELECT LEVEL")){
				canClick =true;
				pauseEnabled = false;
				Time.timeScale = 1;
				AudioListener.volume = 1;
				Screen.showCursor = true;
				Time.timeScale = 1.0f;
				isPaused = false;
				Application.LoadLevel ("selectLevel");
			}
			
			Destroy(objetoAudioLoop);//sonido que se repite en bucle
			if (sonidoPerder != null)
				Instantiate (sonidoPerder,transform.position,transform.rotation);
			// OnGUI runs every frame. Clearing the reference makes the loss sound play only once.
			sonidoPerder = null;
			// Freezes Seconds at 0, so this block runs every frame and the loss screen stays up.
			stopTimer = true;
		}
		
		if (numberOfTiles == 0)//ESTO CONDICIONA PORQUE TERMINO EL JUEGO
		{
			GUI.Box(new Rect(Screen.width/2-200, Screen.height/2-200, 400, 400), "");
			GUI.Label(new Rect(Screen.width/2-70, Screen.height/2-111, 200, 70), "<color=#B18904><size=35>" +estrellasGanadas+ "</size></color>");
			if(GUI.Button(new Rect(Screen.width/2-40, Screen.height/2+10, 150, 45), "SELECT LEVEL")){
				canClick =true;
				pauseEnabled = false;
				Time.timeScale = 1;
				AudioListener.volume = 1;
				Screen.showCursor = true;
				Time.timeScale = 1.0f;
				isPaused = false;
				Application.LoadLevel ("selectLevel");
			}
			GUI.Label(new Rect(Screen.width/2-125, Screen.height/2-40, 400, 70), textoScore +": "+totalScore);
			
			stopTimer=true;
		}//termine juego
	}

	
	/// <summary>
	/// startTime is fixed here, before Start and the first OnGUI read it.
	/// </summary>
	public virtual void  Awake (){
					startTime = 63;

	}
	
	public virtual void  revealCardOne (){
		// The collider that was hit is a child. Its parent holds the tile name and the reveal
		// animations.
		matchOne = hit.transform.gameObject;
		// set the name of the tile that was hit, to be evaluated in revealCardTwo
		tileName1 = matchOne.transform.parent.name;
		if(matchOne == null){
			Debug.Log("No Object Found!");
		} else {
			matchOne.transform.parent.animation.Play("tileReveal");
			// split the tile name at "_" into an Array so the first part can be compared
			tName1 = tileName1.Split("_"[0]);
			// look at the console output after hitting the first tile
			Debug.Log(tName1);
		}
	}
	
	/// <summary>
	/// Runs as a coroutine so it can wait between reveal, removal or hide, and unlocking input.
	/// </summary>
	public virtual IEnumerator  revealCardTwo (){
		matchTwo = hit.transform.gameObject;
		// name of the second tile that was hit
		tileName2 = matchTwo.transform.parent.name;
		if(matchTwo == null){
			Debug.Log("No Object Found!");
		} else {
			matchTwo.transform.parent.animation.Play("tileReveal");
			tName2 = tileName2.Split("_"[0]);
			Debug.Log(tName2);
		}
		// compare the first parts of both tile names; they must also be different game objects
		if (Equals(tName1[0], tName2[0]) && matchOne!=matchTwo){
			// Blocks a third click while the pair is being resolved. Update only reads clicks
			// while canClick is true.
			canClick = false;
			
			yield return new WaitForSeconds (0.35f);//Pause for seconds var
			Instantiate (fogata,transform.position,transform.rotation);//PARA QUE SE QUEMEN CUANDO HAY PAREJA
			Instantiate (fogata,transform.position,transform.rotation);
			matchOne.transform.parent.animation.Play("tileDelete");//PARA QUE LOS TILE DESAPAREZCAN CUANDO SE HACE COMBO
			Instantiate (ollaExplo, matchOne.transform.position,transform.rotation);//SE INSTANCIA LA OLLA PARA QUE CADA VEZ QUE CAEN SE GENEREN ESTRELLAS
			matchTwo.transform.parent.animation.Play("tileDelete");
			Instantiate (ollaExplo, matchTwo.transform.position,transform.rotation);//SE INSTANCIA LA OLLA PARA QUE CADA VEZ QUE CAEN SE GENEREN ESTRELLAS
			
			// Combo chain: the k-th match in a row takes the first clear flag and adds k+1 points.
			// Three matches in a row give 2+3+4 = 9. Any mismatch clears every flag and restarts
			// the chain.
			if (Equals(numeroTiempoON[0], 0))
			{
				numeroTiempoON[0] = 1;
				scoreInt += 2;
			}else if (Equals(numeroTiempoON[1], 0))
			{
				numeroTiempoON[1] = 1;
				scoreInt += 3;
				comboText = GameObject.Find("comboXBueno").GetComponent<TextMesh>();
				comboText.text = "     FIRST COMBO !";

				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[2], 0))
			{
				numeroTiempoON[2] = 1;
				scoreInt += 4;				
				// comboText is never looked up here. Flag 2 is only reached after the flag 1
				// branch has run, and that branch assigns comboText.
				comboText.text = " Double Combo x2";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[3], 0))
			{
				numeroTiempoON[3] = 1;
				scoreInt += 5;
				comboText.text = "  Super Combo x3";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[4], 0))
			{
				numeroTiempoON[4] = 1;
				scoreInt += 6;
				comboText.text = "   Mega Combo x4";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[5], 0))
			{
				numeroTiempoON[5] = 1;
				scoreInt += 7;
				comboText.text = "  Ultra Combo x5";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[6], 0))
			{
				numeroTiempoON[6] = 1;
				scoreInt += 8;
				comboText.text = "Legend Combo x6";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[7], 0))
			{
				numeroTiempoON[7] = 1;
				scoreInt += 9;
				comboText.text = "   King Combo x7";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[8], 0))
			{
				numeroTiempoON[8] = 1;
				scoreInt += 10;
				comboText.text = "Combo of god x8";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[9], 0))
			{
				numeroTiempoON[9] = 1;
				scoreInt += 11;
				comboText.text = "Impossible combo x9";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[10], 0))
			{
				numeroTiempoON[10] = 1;
				scoreInt += 12;
				comboText.text = "Hacker combo x10";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}else if (Equals(numeroTiempoON[11], 0))
			{
				numeroTiempoON[11] = 1;
				scoreInt += 13;
				comboText.text = "Green combo x11";
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-0.8f, 3.3837f, -2.783f), transform.rotation);
				Instantiate (ollaExplo, new Vector3(-1.5f, 3.3837f, -2.783f), transform.rotation);
			}
				
			yield return new WaitForSeconds (0.25f);//Pause for seconds var
			canClick = true;
			// Two tiles leave per match, so the count reaches 0 once all 8 pairs are gone. OnGUI
			// watches for that to show the win screen.
			numberOfTiles = numberOfTiles-2;
			
			if (numberOfTiles == 0)//Se acabaron los tiles
			{
				Debug.Log("End Game");
				endGameTxt = "End Game";
				Destroy(objetoAudioLoop);
				Instantiate (sonidoGanar,transform.position,transform.rotation);
				// Stops OnGUI from overwriting the TextMesh, so the bonus countdown below stays on
				// screen.
				juegoFin = 1;
				
				for (int cont = 0; cont < 12; cont++)
				{
					numeroTiempoON[cont] = 0;
				}
				totalScore = scoreInt;
				int textoSegundos;
				textoSegundos =Seconds;
				int contador = 0;
				// Time bonus: each second left on the clock adds one point, counted out every 0.06
				// s. For example, 20 points with 15 s left ends at 35, which earns two stars.
				while (contador < Seconds)
				{
					yield return new WaitForSeconds (0.06f);//Pause for seconds var
					textoSegundos = textoSegundos-1;
					totalScore = totalScore+1;
					
					// Star bands: up to 20, 21-35, 36-45, 46-60, above 60.
					if (totalScore <= 20)
					{
						estrellasGanadas = "★☆☆☆☆";
					}
						if (totalScore > 20 && totalScore <= 35)
						{
						estrellasGanadas = "★★☆☆☆";
					}
					if (totalScore > 35 && totalScore <= 45)
					{
						estrellasGanadas = "★★★☆☆";
					}
					if (totalScore > 45 && totalScore <= 60)
					{
						estrellasGanadas = "★★★★☆";
					}
					if (totalScore > 60)
					{
						estrellasGanadas = "★★★★★";
					}
					// Pads seconds below 10 to two digits to match the "00:00" layout.
					if (textoSegundos < 10)
		            			GetComponent<TextMesh>().text = "00:0"+textoSegundos + "\n   " +totalScore;
		            		else
		            			GetComponent<TextMesh>().text = "00:"+textoSegundos + "\n   " +totalScore;
					contador++;
				}
				scoreFinalL1 = totalScore;
				// The record is written at most once per run. PlayerPrefs.GetInt returns 0 when
				// "recordL1" has no value yet.
				if (scoreGuardado == 0)//Para que no haya ciclo al momento de que el tiempo llega a 0 y el score es distinto de 0
				{
					if (scoreFinalL1 > PlayerPrefs.GetInt ("recordL1"))
					{
						PlayerPrefs.SetInt ("recordL1", scoreFinalL1);
						Debug.Log ( PlayerPrefs.GetInt ("recordL1"));
						scoreGuardado = 1;
						textoScore = "NEW RECORD";
					}
				}
			}
		}else{
			// On a miss, both tiles stay visible for 0.35 s, then flip back. Clicks are re-enabled
			// 0.5 s later.
			canClick = false;
			yield return new WaitForSeconds (0.35f);//Pause for seconds var
			
			matchOne.transform.parent.animation.Play("tileHide");
			matchTwo.transform.parent.animation.Play("tileHide");
			
			yield return new WaitForSeconds (0.5f);//Pause for seconds var
			Instantiate (sonidoMonedaMala,transform.position,transform.rotation);
			
			canClick = true;
			
			comboText = GameObject.Find("comboXBueno").GetComponent<TextMesh>();
			comboText.text = "        Level 1";
			// A miss breaks the combo, so every flag goes back to 0 and the label returns to the
			// level name.
			for (int cont2 = 0; cont2 < 16; cont2++)
			{
				numeroTiempoON[cont2] = 0;
			}
		}
		// Clearing both makes the next click count as a first card again.
		matchOne = null;// after evaluating both, reset so the next pair can be revealed
		matchTwo = null;// after evaluating both, reset so the next pair can be revealed
	}


	public virtual void Main()
	{
		numeroTiempoON.length=16;
	}
}
