/*
 * Waits four seconds after starting, then loads the scene named GUI.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splashScreen : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(4);
		Application.LoadLevel("GUI");
	}
	
	public virtual void Main()
	{
	}
}
