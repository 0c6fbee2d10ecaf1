// Stand-in for the ad plug-in (Admob), a service that is not rebuilt: each call is only logged.
using UnityEngine;

public class Admob : MonoBehaviour
{
	void ShowBanner() { Debug.Log("Admob ShowBanner"); }

	void HideBanner() { Debug.Log("Admob HideBanner"); }

	void ShowInterstitial() { Debug.Log("Admob ShowInterstitial"); }
}
