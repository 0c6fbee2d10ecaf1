// Stand-in for the app store's billing plug-in (InAppPurchase), a service that is not rebuilt:
// the store answers unpaid, so every purchase is reported failed through MainScene.buyFailed.
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
	public void buyPack1() { Unpaid("pack 1"); }

	public void buyPack2() { Unpaid("pack 2"); }

	void Unpaid(string pack)
	{
		Debug.Log("InAppPurchase " + pack + ": not paid");
		MainScene.buyFailed();
	}
}
