/*
 * Every method here, including the constructor, has an empty body, so calling any of them does
 * nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FlurryBridge : MonoBehaviour
{

	public FlurryBridge()
	{
	}

	public virtual void StartFlurry2( string str )
	{
	}

	public virtual void FlurryLogEvent( string str )
	{
	}

	public virtual void purchaseProduct( string str )
	{
	}

	public virtual void Main()
	{
	}

}
