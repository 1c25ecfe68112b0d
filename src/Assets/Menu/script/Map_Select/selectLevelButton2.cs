/*
 * Handles a click on this object's collider: spawns the sonidoTapButton prefab here, plays
 * tileDelete on monedaMenu2, moves Level2 to (-211, 211, 211), then loads MatchProject2 one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selectLevelButton2 : MonoBehaviour
{
	public Transform sonidoTapButton;
	
	public virtual IEnumerator OnMouseDown()
	{
		Instantiate(sonidoTapButton, transform.position, transform.rotation);
		GameObject monedaL2 = GameObject.Find("monedaMenu2");
		monedaL2.animation.Play("tileDelete");
		GameObject textoMonedaL2 = GameObject.Find("Level2");
		textoMonedaL2.transform.position = new Vector3(-211, 211, 211);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MatchProject2");
	}
	
	public virtual void Main()
	{
	}
	
	public selectLevelButton2()
	{
	}
}
