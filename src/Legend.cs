/*
 * Shows a random caption from one of five text arrays, after a 1-second delay and for about 8
 * seconds. ShowLegend(int) skips showing if it is less than 60 seconds since the last TurnOff.
 * TurnOff stops any running coroutine and hides the caption. The string overload shows the given
 * text with no cooldown.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class Legend : MonoBehaviour {
	public string[] begginings;
	public string[] sectionStarts;
	public string[] sectionEndsOK;
	public string[] sectionEndsKO;
	public string[] gameOvers;
	/// <summary>
	/// This starts at 0, so the int overload shows nothing during the first 60 seconds of
	/// Time.time. After TurnOff at 100, a call at 150 is skipped and one at 161 runs.
	/// </summary>
	public float timeSinceClose;
	public MeshRenderer myRenderer;
	public MeshRenderer myTextRender;
	public TextMesh myText;
	float thisTime;
	
	// Use this for initialization
	public virtual void Start () {
		HideLegend();		
	}
	
	public virtual void HideLegend () {
		myRenderer.enabled=false;
		myTextRender.enabled=false;
	}
	
	public virtual void TurnOff () {
		StopAllCoroutines();
		timeSinceClose=Time.time;
		HideLegend();
	}
	
	public virtual IEnumerator ShowLegend (int i) {
		thisTime=Time.time;
		if(thisTime-timeSinceClose<60) yield break;
		while (Time.time-thisTime<1) yield return null;
		
		// A number outside 1 to 5 keeps the old text but still shows it.
		switch (i)
		{
			case 1:
			myText.text=begginings[Random.Range(0, begginings.Length)];
			break;
			case 2:
			myText.text=sectionStarts[Random.Range(0, sectionStarts.Length)];
			break;
			case 3:
			myText.text=sectionEndsOK[Random.Range(0, sectionEndsOK.Length)];
			break;
			case 4:
			myText.text=sectionEndsKO[Random.Range(0, sectionEndsKO.Length)];
			break;
			case 5:
			myText.text=gameOvers[Random.Range(0, gameOvers.Length)];
			break;
		}
	
		myRenderer.enabled=true;
		myTextRender.enabled=true;
		
		thisTime=Time.time;
		// Five frames pass per check; the caption hides once 8 seconds have passed.
		while (Time.time-thisTime<8){
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
		}
		
		HideLegend();
		
	}
	
	public virtual IEnumerator ShowLegend (string s) 
	{
		thisTime=Time.time;
		while (Time.time-thisTime<1)
		{
			yield return null;
			yield return null;
			yield return null;
		}
		myText.text=s;
	
		myRenderer.enabled=true;
		myTextRender.enabled=true;
		
		thisTime=Time.time;
		while (Time.time-thisTime<8){
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
		}
		
		HideLegend();
		
	}
}
