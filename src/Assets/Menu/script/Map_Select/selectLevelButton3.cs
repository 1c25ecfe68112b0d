/*
 * Handles a click on this object's collider: spawns the sonidoTapButton prefab here, plays
 * tileDelete on monedaMenu3, moves Level3 to (-211, 211, 211), then loads MatchProject3 one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selectLevelButton3 : MonoBehaviour
{
	public Transform sonidoTapButton;
	
	public virtual IEnumerator OnMouseDown()
	{
		Instantiate(sonidoTapButton, transform.position, transform.rotation);
		GameObject monedaL3 = GameObject.Find("monedaMenu3");
		monedaL3.animation.Play("tileDelete");
		GameObject textoMonedaL3 = GameObject.Find("Level3");
		textoMonedaL3.transform.position = new Vector3(-211, 211, 211);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MatchProject3");
	}
	
	public virtual void Main()
	{
	}
	
	public selectLevelButton3()
	{
	}
}
