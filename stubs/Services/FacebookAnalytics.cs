// Stand-in for the analytics plug-in (FacebookAnalytics), a service that is not rebuilt: each
// call is only logged.
using UnityEngine;

public class FacebookAnalytics : MonoBehaviour
{
	void LogGameMenu() { Debug.Log("FacebookAnalytics LogGameMenu"); }

	void LogOpenChooseHorse() { Debug.Log("FacebookAnalytics LogOpenChooseHorse"); }

	void LogStartPlayGame() { Debug.Log("FacebookAnalytics LogStartPlayGame"); }

	void LogWinScoreEvent(int place) { Debug.Log("FacebookAnalytics LogWinScoreEvent " + place); }
}
