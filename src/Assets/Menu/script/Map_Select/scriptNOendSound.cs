/*
 * Keeps the scene object named SonidoButton alive across later scene loads.
 */
using UnityEngine;

[System.Serializable]
public class scriptNOendSound : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(GameObject.Find("SonidoButton").transform);
	}
	
	public virtual void Main()
	{
	}
	
	public scriptNOendSound()
	{
	}
}
