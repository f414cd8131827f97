/*
 * Loads the orbitSectionTester scene additively on wake, keeping the current scene's objects.
 */
using System;
using UnityEngine;

[Serializable]
public class TestSectionScript : MonoBehaviour
{
	public void  Awake (){
		Application.LoadLevelAdditive("orbitSectionTester");
	}
}
