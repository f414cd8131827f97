/*
 * Shows the letters of theWord one at a time, and howMany indexes the next letter. Place starts
 * the next letter when none is on and moves it. Hitting the letter collects it, reports event 5
 * and advances howMany. Once the word is done it sets currentMission_Word to "none".
 */
using UnityEngine;
[System.Serializable]

public class Letter : MonoBehaviour {
	
	public GameObject[] theGroup;
	public Transform myTransform;
	public string theWord;
	public TextMesh letext;
	public int howMany;
	bool on;
	int i;
	GameGod gamegod;
	
	// Use this for initialization
	public virtual void Awake () {
		TurnOff();
	}
	
	public virtual void StartLetter () {
	// gamegod is set only here, and OnTriggerEnter returns unless on, which only StartLetter sets
	// through TurnOn.
	gamegod=GameGod.instance;
		// With theWord "ABC", a howMany of 3 turns the group off, while a howMany of 1 shows "B".
		if(howMany>=theWord.Length)
		{
			TurnOff();
		}
		else
		{
			letext.text=string.Empty+theWord[howMany];
			gameObject.collider.enabled=true;
			
			theGroup[0].animation.Play ("letterAnim");
			TurnOn();
		}
	}
	
	public virtual void Place (Vector3 v) {
		
		if (!on) StartLetter();
		// Only x and y move; the letter keeps its z.
		myTransform.position=new Vector3(v.x, v.y, myTransform.position.z);
	
	}
	public virtual void OnTriggerEnter () {
		if (!on) return;
		gameObject.collider.enabled=false;
		theGroup[0].animation.Play ("letterAnim2");
		on=false;
		gamegod.ReportEvent(5,0,0);
		howMany++;
		if (howMany>=theWord.Length) PlayerPrefs.SetString("currentMission_Word", "none");
	}
	
	public virtual void TurnOff () {
		for (i=0; i<theGroup.Length; i++)
			theGroup[i].active=false;
		on=false;
	}
	
	public virtual void TurnOn () {
		for (i=0; i<theGroup.Length; i++)
			theGroup[i].active=true;
		on=true;
	}
}
