using UnityEngine;
using System.Collections;

/// <summary>
/// The level 1 intro. It shows textBG and, once the intro has run for the 11.1 s that levelManage
/// gives its spline camera, starts level 1.
/// </summary>
public class Prologue : MonoBehaviour {
	public GameObject textBG;
	public levelManage refLevelManage;

	public void StartPrologue()
	{
		textBG.SetActive (true);
		StartCoroutine (PlayIntro ());
	}
	IEnumerator PlayIntro()
	{
		yield return new WaitForSeconds (11.1f);
		refLevelManage.LevelOne ();
	}
}
