/*
 * Handles a click on this object's collider: spawns the sonidoTapButton prefab here, plays
 * tileDelete on monedaMenu5, moves Level5 to (-211, 211, 211), then loads MatchProject5 one second
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selectLevelButton5 : MonoBehaviour
{
	public Transform sonidoTapButton;
	
	public virtual IEnumerator OnMouseDown()
	{
		Instantiate(sonidoTapButton, transform.position, transform.rotation);
		GameObject monedaL5 = GameObject.Find("monedaMenu5");
		monedaL5.animation.Play("tileDelete");
		GameObject textoMonedaL5 = GameObject.Find("Level5");
		textoMonedaL5.transform.position = new Vector3(-211, 211, 211);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MatchProject5");
	}
	
	public virtual void Main()
	{
	}
	
	public selectLevelButton5()
	{
	}
}
