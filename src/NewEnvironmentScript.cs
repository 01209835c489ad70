/*
 * Declares fields for road, coins and obstacle positions, but only the constructor acts, setting
 * nRoadElem to 5. Start is empty.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class NewEnvironmentScript : MonoBehaviour
{
	private int nRoadElem;
	public ReSkinMap map;
	private RunningEffect run;
	public float maxNumberCoins;
	private UnityScript.Lang.Array obstXPos;
	public GameObject coin;
	private ArrayList coins;
	private bool stop;
	private bool startEnded;
	public NewEnvironmentScript()
	{
		nRoadElem = 5; // road
	}
	public virtual void Start()
	{
	}
}
