/*
 * Builds the level-select map from saved scores when the scene starts. Start first makes sure the
 * PlayerPrefs keys recordL1 to recordL5 exist. For each level it then writes the stored score into
 * that level's record text and turns the score into a five-symbol star row, using score bands set
 * per level. A final pass reveals the next level's coin, label and record widgets by moving them
 * to fixed coordinates whenever the previous level has a score above zero. Scene objects are
 * looked up by name at run time, so renaming one in the scene makes GameObject.Find return null
 * and the next member access throw.
 */
using UnityEngine;

[System.Serializable]
public class selectLevelRecords : MonoBehaviour
{
	/// <summary>
	/// Start overwrites each recordN by looking up the scene object named recordN, so a value
	/// assigned in the Inspector is read only in the else branches below.
	/// </summary>
	public TextMesh record1;
	public TextMesh record2;
	public TextMesh record3;
	public TextMesh record4;
	public TextMesh record5;
	/// <summary>
	/// Likewise each starsN is taken from the object starsRecordN before its text is set, except in
	/// the else branches for levels 1 to 4.
	/// </summary>
	public TextMesh stars1;
	public TextMesh stars2;
	public TextMesh stars3;
	public TextMesh stars4;
	public TextMesh stars5;
	/// <summary>
	/// Scratch star row for the level being processed, shared by all five display blocks in order.
	/// </summary>
	public string estrellasGanadas;
	public string recordTXT;
	
	public virtual void Start()
	{
		// Seeds any missing score key with 0 and logs existing ones, so each key exists before the
		// display blocks read it.
		if (PlayerPrefs.HasKey("recordL1")) Debug.Log(PlayerPrefs.GetInt("recordL1")); else PlayerPrefs.SetInt("recordL1", 0);
		if (PlayerPrefs.HasKey("recordL2")) Debug.Log(PlayerPrefs.GetInt("recordL2")); else PlayerPrefs.SetInt("recordL2", 0);
		if (PlayerPrefs.HasKey("recordL3")) Debug.Log(PlayerPrefs.GetInt("recordL3")); else PlayerPrefs.SetInt("recordL3", 0);
		if (PlayerPrefs.HasKey("recordL4")) Debug.Log(PlayerPrefs.GetInt("recordL4")); else PlayerPrefs.SetInt("recordL4", 0);
		if (PlayerPrefs.HasKey("recordL5")) Debug.Log(PlayerPrefs.GetInt("recordL5")); else PlayerPrefs.SetInt("recordL5", 0);
		if (PlayerPrefs.HasKey("recordL1"))
		{
			// Level 1 bands: 1–20 gives one star, 21–35 two, 36–45 three, 46–60 four, above 60
			// five, and exactly 0 five empty stars. Example: a record of 40 passes only the >35 &&
			// <=45 test, so it shows three filled stars.
			record1 = (TextMesh) GameObject.Find("record1").GetComponent("TextMesh");
			record1.text = System.Convert.ToString(PlayerPrefs.GetInt("recordL1"));
			if (PlayerPrefs.GetInt("recordL1") <= 20 && PlayerPrefs.GetInt("recordL1") > 0) estrellasGanadas = "★☆☆☆☆";
			if (PlayerPrefs.GetInt("recordL1") > 20 && PlayerPrefs.GetInt("recordL1") <= 35) estrellasGanadas = "★★☆☆☆";
			if (PlayerPrefs.GetInt("recordL1") > 35 && PlayerPrefs.GetInt("recordL1") <= 45) estrellasGanadas = "★★★☆☆";
			if (PlayerPrefs.GetInt("recordL1") > 45 && PlayerPrefs.GetInt("recordL1") <= 60) estrellasGanadas = "★★★★☆";
			if (PlayerPrefs.GetInt("recordL1") > 60) estrellasGanadas = "★★★★★";
			if (PlayerPrefs.GetInt("recordL1") == 0) estrellasGanadas = "☆☆☆☆☆";
			stars1 = (TextMesh) GameObject.Find("starsRecord1").GetComponent("TextMesh");
			stars1.text = estrellasGanadas;
			// Clearing here means that a later level whose score falls in no band gets empty text
			// instead of this level's stars.
			estrellasGanadas = string.Empty;
		}
		else
		{
			record1.text = "0";
			stars1.text = "☆☆☆☆☆";
		}
		if (PlayerPrefs.HasKey("recordL2"))
		{
			record2 = (TextMesh) GameObject.Find("record2").GetComponent("TextMesh");
			record2.text = System.Convert.ToString(PlayerPrefs.GetInt("recordL2"));
			// Level 2 bands are 25/40/50/65. A stored 0 matches none of them and estrellasGanadas
			// was just cleared, so starsRecord2 gets an empty string here. The unlock block
			// further down writes empty stars instead when level 1 has a score.
			if (PlayerPrefs.GetInt("recordL2") <= 25 && PlayerPrefs.GetInt("recordL2") > 0) estrellasGanadas = "★☆☆☆☆";
			if (PlayerPrefs.GetInt("recordL2") > 25 && PlayerPrefs.GetInt("recordL2") <= 40) estrellasGanadas = "★★☆☆☆";
			if (PlayerPrefs.GetInt("recordL2") > 40 && PlayerPrefs.GetInt("recordL2") <= 50) estrellasGanadas = "★★★☆☆";
			if (PlayerPrefs.GetInt("recordL2") > 50 && PlayerPrefs.GetInt("recordL2") <= 65) estrellasGanadas = "★★★★☆";
			if (PlayerPrefs.GetInt("recordL2") > 65) estrellasGanadas = "★★★★★";
			stars2 = (TextMesh) GameObject.Find("starsRecord2").GetComponent("TextMesh");
			stars2.text = estrellasGanadas;
			estrellasGanadas = string.Empty;
		}
		else
		{
			record2.text = "0";
			stars2.text = "☆☆☆☆☆";
		}
		if (PlayerPrefs.HasKey("recordL3"))
		{
			record3 = (TextMesh) GameObject.Find("record3").GetComponent("TextMesh");
			record3.text = System.Convert.ToString(PlayerPrefs.GetInt("recordL3"));
			// Level 3 bands are 25/40/55/70, and a 0 gives the same empty result as level 2.
			if (PlayerPrefs.GetInt("recordL3") <= 25 && PlayerPrefs.GetInt("recordL3") > 0) estrellasGanadas = "★☆☆☆☆";
			if (PlayerPrefs.GetInt("recordL3") > 25 && PlayerPrefs.GetInt("recordL3") <= 40) estrellasGanadas = "★★☆☆☆";
			if (PlayerPrefs.GetInt("recordL3") > 40 && PlayerPrefs.GetInt("recordL3") <= 55) estrellasGanadas = "★★★☆☆";
			if (PlayerPrefs.GetInt("recordL3") > 55 && PlayerPrefs.GetInt("recordL3") <= 70) estrellasGanadas = "★★★★☆";
			if (PlayerPrefs.GetInt("recordL3") > 70) estrellasGanadas = "★★★★★";
			stars3 = (TextMesh) GameObject.Find("starsRecord3").GetComponent("TextMesh");
			stars3.text = estrellasGanadas;
			estrellasGanadas = string.Empty;
		}
		else
		{
			record3.text = "0";
			stars3.text = "☆☆☆☆☆";
		}
		if (PlayerPrefs.HasKey("recordL4"))
		{
			record4 = (TextMesh) GameObject.Find("record4").GetComponent("TextMesh");
			record4.text = System.Convert.ToString(PlayerPrefs.GetInt("recordL4"));
			// Levels 4 and 5 share the bands 30/45/62/80. For example, a record of 62 gives three
			// stars and 63 gives four.
			if (PlayerPrefs.GetInt("recordL4") <= 30 && PlayerPrefs.GetInt("recordL4") > 0) estrellasGanadas = "★☆☆☆☆";
			if (PlayerPrefs.GetInt("recordL4") > 30 && PlayerPrefs.GetInt("recordL4") <= 45) estrellasGanadas = "★★☆☆☆";
			if (PlayerPrefs.GetInt("recordL4") > 45 && PlayerPrefs.GetInt("recordL4") <= 62) estrellasGanadas = "★★★☆☆";
			if (PlayerPrefs.GetInt("recordL4") > 62 && PlayerPrefs.GetInt("recordL4") <= 80) estrellasGanadas = "★★★★☆";
			if (PlayerPrefs.GetInt("recordL4") > 80) estrellasGanadas = "★★★★★";
			stars4 = (TextMesh) GameObject.Find("starsRecord4").GetComponent("TextMesh");
			stars4.text = estrellasGanadas;
			estrellasGanadas = string.Empty;
		}
		else
		{
			record4.text = "0";
			stars4.text = "☆☆☆☆☆";
		}
		if (PlayerPrefs.HasKey("recordL5"))
		{
			record5 = (TextMesh) GameObject.Find("record5").GetComponent("TextMesh");
			record5.text = System.Convert.ToString(PlayerPrefs.GetInt("recordL5"));
			if (PlayerPrefs.GetInt("recordL5") <= 30 && PlayerPrefs.GetInt("recordL5") > 0) estrellasGanadas = "★☆☆☆☆";
			if (PlayerPrefs.GetInt("recordL5") > 30 && PlayerPrefs.GetInt("recordL5") <= 45) estrellasGanadas = "★★☆☆☆";
			if (PlayerPrefs.GetInt("recordL5") > 45 && PlayerPrefs.GetInt("recordL5") <= 62) estrellasGanadas = "★★★☆☆";
			if (PlayerPrefs.GetInt("recordL5") > 62 && PlayerPrefs.GetInt("recordL5") <= 80) estrellasGanadas = "★★★★☆";
			if (PlayerPrefs.GetInt("recordL5") > 80) estrellasGanadas = "★★★★★";
			stars5 = (TextMesh) GameObject.Find("starsRecord5").GetComponent("TextMesh");
			stars5.text = estrellasGanadas;
			estrellasGanadas = string.Empty;
		}
		else
		{
			record5.text = "0";
			stars5 = (TextMesh) GameObject.Find("starsRecord5").GetComponent("TextMesh");
			stars5.text = "☆☆☆☆☆";
		}
		// Unlock chain: a positive record on level N moves level N+1's coin, label, record box,
		// record caption and score to fixed positions. Without one, they keep their scene
		// positions. Example: recordL1 = 12 reveals level 2, while level 3 stays put until
		// recordL2 is above 0.
		if (PlayerPrefs.HasKey("recordL1") && PlayerPrefs.GetInt("recordL1") > 0)
		{
			GameObject monedaL2 = GameObject.Find("monedaMenu2");
			// These are absolute world coordinates, so moving the menu layout in the scene means
			// updating these vectors too.
			monedaL2.transform.position = new Vector3(-0.1910507f, 0.7919433f, -9.268476f);
			GameObject l2 = GameObject.Find("Level2");
			l2.transform.position = new Vector3(-0.2128776f, 0.8680243f, -9.326586f);
			GameObject box2 = GameObject.Find("boxRecord2");
			box2.transform.position = new Vector3(-0.1752939f, 0.6720735f, -9.326583f);
			GameObject recordText2 = GameObject.Find("recordText2");
			recordText2.transform.position = new Vector3(-0.2238998f, 0.7255365f, -9.366926f);
			GameObject recordPuntos2 = GameObject.Find("record2");
			recordPuntos2.transform.position = new Vector3(-0.1962262f, 0.689851f, -9.366926f);
			// A revealed level with no score yet shows five empty stars, replacing the empty text
			// its display block left for a 0.
			if (PlayerPrefs.GetInt("recordL2") == 0)
			{
				estrellasGanadas = "☆☆☆☆☆";
				stars2 = (TextMesh) GameObject.Find("starsRecord2").GetComponent("TextMesh");
				stars2.text = estrellasGanadas;
			}
		}
		// Each block tests only the level just before it, so a level is shown whenever its
		// predecessor has a score, whatever the earlier levels hold.
		if (PlayerPrefs.HasKey("recordL2") && PlayerPrefs.GetInt("recordL2") > 0)
		{
			GameObject monedaL3 = GameObject.Find("monedaMenu3");
			monedaL3.transform.position = new Vector3(-0.007068911f, 0.7947413f, -9.282558f);
			GameObject l3 = GameObject.Find("Level3");
			l3.transform.position = new Vector3(-0.04303541f, 0.870683f, -9.326586f);
			GameObject box3 = GameObject.Find("boxRecord3");
			box3.transform.position = new Vector3(-0.006851518f, 0.6720735f, -9.326583f);
			GameObject recordText3 = GameObject.Find("recordText3");
			recordText3.transform.position = new Vector3(-0.06312958f, 0.7255365f, -9.366926f);
			GameObject recordPuntos3 = GameObject.Find("record3");
			recordPuntos3.transform.position = new Vector3(-0.04526464f, 0.689851f, -9.366926f);
			if (PlayerPrefs.GetInt("recordL3") == 0)
			{
				estrellasGanadas = "☆☆☆☆☆";
				stars3 = (TextMesh) GameObject.Find("starsRecord3").GetComponent("TextMesh");
				stars3.text = estrellasGanadas;
			}
		}
		if (PlayerPrefs.HasKey("recordL3") && PlayerPrefs.GetInt("recordL3") > 0)
		{
			GameObject monedaL4 = GameObject.Find("monedaMenu4");
			monedaL4.transform.position = new Vector3(0.1725897f, 0.8018374f, -9.29695f);
			GameObject l4 = GameObject.Find("Level4");
			l4.transform.position = new Vector3(0.1236198f, 0.8753995f, -9.326586f);
			GameObject box4 = GameObject.Find("boxRecord4");
			box4.transform.position = new Vector3(0.1667986f, 0.6720735f, -9.326583f);
			GameObject recordText4 = GameObject.Find("recordText4");
			recordText4.transform.position = new Vector3(0.09720165f, 0.7255365f, -9.366926f);
			GameObject recordPuntos4 = GameObject.Find("record4");
			recordPuntos4.transform.position = new Vector3(0.1281674f, 0.689851f, -9.366926f);
			if (PlayerPrefs.GetInt("recordL4") == 0)
			{
				estrellasGanadas = "☆☆☆☆☆";
				stars4 = (TextMesh) GameObject.Find("starsRecord4").GetComponent("TextMesh");
				stars4.text = estrellasGanadas;
			}
		}
		// Level 5 is the last one revealed; no block reacts to recordL5 being positive.
		if (PlayerPrefs.HasKey("recordL4") && PlayerPrefs.GetInt("recordL4") > 0)
		{
			GameObject monedaL5 = GameObject.Find("monedaMenu5");
			monedaL5.transform.position = new Vector3(0.3561948f, 0.8063096f, -9.310524f);
			GameObject l5 = GameObject.Find("Level5");
			l5.transform.position = new Vector3(0.302596f, 0.875424f, -9.326586f);
			GameObject box5 = GameObject.Find("boxRecord5");
			box5.transform.position = new Vector3(0.3398716f, 0.6720735f, -9.326583f);
			GameObject recordText5 = GameObject.Find("recordText5");
			recordText5.transform.position = new Vector3(0.2622604f, 0.7255365f, -9.366926f);
			GameObject recordPuntos5 = GameObject.Find("record5");
			recordPuntos5.transform.position = new Vector3(0.2893489f, 0.689851f, -9.366926f);
			if (PlayerPrefs.GetInt("recordL5") == 0)
			{
				estrellasGanadas = "☆☆☆☆☆";
				stars5 = (TextMesh) GameObject.Find("starsRecord5").GetComponent("TextMesh");
				stars5.text = estrellasGanadas;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
