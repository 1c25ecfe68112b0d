/*
 * Handles a click on this object's collider: spawns the sonidoTapButton prefab here, plays
 * tileDelete on monedaMenu4, moves Level4 to (-211, 211, 211), then loads MatchProject4 one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selectLevelButton4 : MonoBehaviour
{
	public Transform sonidoTapButton;
	
	public virtual IEnumerator OnMouseDown()
	{
		Instantiate(sonidoTapButton, transform.position, transform.rotation);
		GameObject monedaL4 = GameObject.Find("monedaMenu4");
		monedaL4.animation.Play("tileDelete");
		GameObject textoMonedaL4 = GameObject.Find("Level4");
		textoMonedaL4.transform.position = new Vector3(-211, 211, 211);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MatchProject4");
	}
	
	public virtual void Main()
	{
	}
	
	public selectLevelButton4()
	{
	}
}
