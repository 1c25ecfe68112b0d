/*
 * Handles a click on this object's collider: spawns the sonidoTapButton prefab here, plays
 * tileDelete on monedaMenu1, moves Level1 to (-211, 211, 211), then loads MatchProject1 one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selectLevelButton1 : MonoBehaviour
{
	public Transform sonidoTapButton;
	
	public virtual IEnumerator OnMouseDown()
	{
		Instantiate(sonidoTapButton, transform.position, transform.rotation);
		GameObject monedaL1 = GameObject.Find("monedaMenu1");
		monedaL1.animation.Play("tileDelete");
		GameObject textoMonedaL1 = GameObject.Find("Level1");
		textoMonedaL1.transform.position = new Vector3(-211, 211, 211);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MatchProject1");
	}
	
	public virtual void Main()
	{
	}
	
	public selectLevelButton1()
	{
	}
}
