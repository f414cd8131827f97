/*
 * Drives the loading scene: it picks the scene LoadIt opens and fills the intro text with fixed
 * captions or, after the first run, a random joke.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public bool gameVersion;
	int nextMenu;
	public bool intro;
	public TextMesh introText;

	public string[] introJokes;

	bool firstOpenEver;


	void Awake(){
		// GetInt returns 0 for a missing key, so a fresh install counts as the first open.
		if(PlayerPrefs.GetInt("Mission1_N")==0) firstOpenEver=true;
	}

	// Use this for initialization
	void Start () {
		nextMenu=PlayerPrefs.GetInt("NextMenu");
		// A stored 0 or missing key falls back to scene 1.
		if(nextMenu==0)nextMenu=1;

	}

	public void LoadIt()
	{
		// With gameVersion set and intro off, nothing is loaded.
		if(intro) Application.LoadLevel(1);
		else if(!gameVersion) Application.LoadLevel(nextMenu);
	}
	

	public void IntroStory1()
	{
		introText.text="a logo. wow.";
	}
	
	public void IntroStory2()
	{
		introText.text="who cares who made what!";
	}
	
	public void IntroStory3()
	{
		introText.text="get on with it already?!";
	}

	public void IntroStory4()
	{
		if(firstOpenEver)introText.text="damn, loading time ?! already ?";else introText.text=introJokes[Random.Range(0,introJokes.Length)];
	}

	public void IntroClean()
	{
		introText.text=string.Empty;
	}




}
