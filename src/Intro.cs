/*
 * A startup component that sets timing, writes display and store flags to PlayerPrefs and, when
 * storeOn is set, starts a product fetch whose handlers record whether the store is available.
 */
using UnityEngine;
[System.Serializable]
public class Intro : MonoBehaviour {
	
	public StoreManager storeManager;
	public GameCenterSingleton gcSingleton;
	public bool storeOn=false;
	
	public virtual void Awake () {
		// A timeScale of 2 makes game time run at twice real time.
		Time.timeScale=2;
		Application.targetFrameRate=1000;
		
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Screens under 800 pixels wide get HD 0; wider ones get HD 1 and 2x antialiasing.
		if(Screen.width<800) PlayerPrefs.SetInt("HD", 0);
		else
		{
			PlayerPrefs.SetInt("HD", 1);
			QualitySettings.antiAliasing=2;
			
		}
		
		// This is reset each launch, and only OnProductsFetched sets it to 1.
		PlayerPrefs.SetInt("storeAvailable",0);
		PlayerPrefs.SetInt("JustOpenedGame", 1);
		if (storeOn)
		{
			storeManager=StoreManager.GetInstance();
			storeManager.productsFetchedEvent += OnProductsFetched;
			storeManager.productsFetchFailedEvent += OnProductsFetchFailed;
			
			StoreManager.LoadProducts(0);
			PlayerPrefs.SetInt("storeOn", 1);
		}
		else PlayerPrefs.SetInt("storeOn", 0);
		gcSingleton=GameCenterSingleton.Instance;
		
	// This removes only this component, not its GameObject.
	Destroy (this);
	}
	
	public virtual void OnProductsFetched (string message)
	{
		// Each handler unsubscribes only itself.
		storeManager.productsFetchedEvent -= OnProductsFetched;
		
		Debug.Log("Products fetched!!!");
		PlayerPrefs.SetInt("storeAvailable",1);
		
	}
	public virtual void OnProductsFetchFailed (string message)
	{
		Debug.Log("OnProductsFetchFailed");
		storeManager.productsFetchFailedEvent -= OnProductsFetchFailed;
		
		Debug.Log(message); 
		PlayerPrefs.SetInt("storeAvailable",0);
	}
}
