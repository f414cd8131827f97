/*
 * A pickup box that gives a power to whichever player touches it and shows that power's icon.
 * Start counts how many of the six power keys are stored as 1 in PlayerPrefs, passes the count to
 * GameGod and builds the Randomizer. OnTriggerEnter gives the pickup to player1 for layer 29 and
 * to player2 for layer 30, and asks SelectPower for the power number. SelectPower gives a pending
 * "JUST" power first and otherwise draws random owned powers. The empty flag lets each box be used
 * once until Restart.
 */
using UnityEngine;
using System;
[Serializable]

public class HelpKit : MonoBehaviour
{
	public Player player1;
	public Player player2;
	public GameObject myBody;
	public Rigidbody myRigidbody;
	public bool empty;
	public GameObject iconPop;
	MeshRenderer iconPopM;
	public Transform myTransform;
	public MeshRenderer leftOverBox;
	Randomizer powerRandomizer;
	Transform iconPopT;
	GameGod gamegod;
	/// <summary>
	/// This sets how many power numbers SelectPower scans and sizes the Randomizer. helpKitIcons is
	/// indexed by power number minus one, so it needs at least this many entries.
	/// </summary>
	public int numberOfPowersAvailable=6;
	public Material[] helpKitIcons;
	GameObject thisGO;
	
	public virtual void Start () 
	{	
		myRigidbody=myBody.rigidbody;
		myTransform=transform;
		iconPopT=iconPop.transform;
		iconPopM=iconPop.renderer as MeshRenderer;
		int powersOwned=0;
		// A key counts as owned only when it is stored as 1.
		if(PlayerPrefs.GetInt("cologne")==1)powersOwned++;
		if(PlayerPrefs.GetInt("mines")==1)powersOwned++;
		if(PlayerPrefs.GetInt("chickhammer")==1)powersOwned++;
		if(PlayerPrefs.GetInt("magnet")==1)powersOwned++;
		if(PlayerPrefs.GetInt("blade")==1)powersOwned++;
		if(PlayerPrefs.GetInt("car")==1)powersOwned++;
		gamegod=GameGod.instance;
		gamegod.powersOwned=powersOwned;
		powerRandomizer=new Randomizer(numberOfPowersAvailable, numberOfPowersAvailable-1);
	}
	
	/// <summary>
	/// Maps power numbers 1 to 6 to their PlayerPrefs keys, so 4 gives "car"; any other number
	/// gives null.
	/// </summary>
	public virtual string IntToReference(int i) 
	{
		switch (i)
		{
		case 1:return "magnet";
		case 2:return "mines";
		case 3:return "chickhammer";
		case 4:return "car";
		case 5:return "blade";
		case 6:return "cologne";
		}
		return null;
	}
	
	public virtual void OnTriggerEnter(Collider c) 
	{	
		// After one pickup the box ignores every trigger until Restart clears empty.
		if(empty) return;
			thisGO=c.gameObject;
			if(thisGO.layer==29)
			{
				myBody.animation.Play("paraclose");
				player1.StartCoroutine(player1.ActivatePower(SelectPower()));
				empty=true;
				iconPop.active=true;
				// These two steps copy the box's x and then its y onto the icon, and keep the
				// icon's own z.
				iconPopT.position=new Vector3(myTransform.position.x, iconPopT.position.y, iconPopT.position.z);
				iconPopT.position=new Vector3(iconPopT.position.x, myTransform.position.y, iconPopT.position.z);
				leftOverBox.enabled=false;
				iconPop.animation.Play();
				gamegod.ReportEvent(12, 0,0);
			
			}
			else if (thisGO.layer==30)
			{
				myBody.animation.Play("paraclose");
				player2.StartCoroutine(player2.ActivatePower(SelectPower()));
				empty=true;
				iconPop.active=true;
				iconPopT.position=new Vector3(myTransform.position.x, iconPopT.position.y, iconPopT.position.z);
				iconPopT.position=new Vector3(iconPopT.position.x, myTransform.position.y, iconPopT.position.z);
				leftOverBox.enabled=false;
				iconPop.animation.Play();
				gamegod.ReportEvent(12, 0,0);
				
			}
	}
	
	/// <summary>
	/// First it scans numbers 1 to numberOfPowersAvailable for a "JUST" plus key flag stored as 1,
	/// and clears it so that power is given only once. For example, if "JUSTmines" is 1, it is
	/// reset to 0, helpKitIcons[1] is set and 2 is returned.
	/// </summary>
	public virtual int SelectPower()
	{
		int random=0;
		for (int i=0; i<numberOfPowersAvailable; i++) 
		{
			if (PlayerPrefs.GetInt("JUST"+IntToReference(i+1))==1)
			{
				PlayerPrefs.SetInt("JUST"+IntToReference(i+1), 0);
				iconPopM.sharedMaterial=helpKitIcons[i];
				return i+1;
			}
		}
		
		while (PlayerPrefs.GetInt(IntToReference(random))!=1) random=powerRandomizer.Randomize()+1;
		// The loop above keeps drawing Randomizer values plus one until the drawn power's key is
		// stored as 1, and the icon used is the one at that number minus one.
		iconPopM.sharedMaterial=helpKitIcons[random-1];
		return random;
	}
	
	/// <summary>
	/// Re-arms the box and shows it again; the icon is left as it is.
	/// </summary>
	public virtual void Restart () 
	{
		empty=false;
		leftOverBox.enabled=true;
		
	}
}
