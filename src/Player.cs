using System.Collections;
using UnityEngine;

/// <summary>
/// One player: jumps between the section's planetoids, carries chicks to their ship, rides the
/// spaceship, and shows its hearts, coins and chicks.
/// </summary>
[System.Serializable]
public class Player : MonoBehaviour
{
	public Transform myTransform;
	public Rigidbody myRigidbody;
	public int heartsN;
	public int coinsN;
	public int coinsNfake;
	public int chicksN;
	public bool spaceshipMode;
	public int jumpButton;
	public bool multiplayer;
	public bool lookForControls = true;
	// Pause button on screen: x left, y bottom, z right.
	public Vector3 pausePos;
	public Planetoid[] myPlanetoids;
	public float[] myXs;
	public float rightMost;
	public float leftMost;
	public bool touchingPlanet;
	public bool tutorialPhysics;

	public virtual void PauseMe(bool t)
	{
	}

	public virtual void RemovePartsBeforeDestroy()
	{
	}

	public virtual void UpdateHeartsGUI()
	{
	}

	public virtual void UpdateCoinsGUI()
	{
	}

	public virtual void UpdateChicksGUI()
	{
	}

	public virtual IEnumerator OverridePosition(Vector3 v)
	{
		yield break;
	}

	public virtual void LowFuel()
	{
	}

	public virtual void OneMoreChick()
	{
	}

	public virtual void TutArrow()
	{
	}

	public virtual void NoTutArrow()
	{
	}

	public virtual IEnumerator ActivatePower(int power)
	{
		yield break;
	}

	public virtual IEnumerator DemoEnd()
	{
		yield break;
	}

	public virtual void CenterInCamera(Vector3 v)
	{
	}

	public virtual void BloodMoney()
	{
	}
}
