using System;
using UnityEngine;

/// <summary>
/// Selection screen: every horse object gbs[i] and its children start hidden, and one can be shown
/// by index.
/// </summary>
public class MainCamvas : MonoBehaviour
{
	static public MainCamvas instance;
	public GameObject[] gbs;
	public int count;
	public UnityScript.Lang.Array aa;
	public int gcount;
	static public int horseID;

	public void Start()
	{
		instance = this;
		aa = new UnityScript.Lang.Array();
		count = gbs.Length;
		for (var i = 0; i < count; i++) {
			SS(i, false);
		}
	}

	static public void SSS(int index, bool flag)
	{
		GameObject ga = GameObject.Find("FacebookAnalytics");
		ga.SendMessage("LogOpenChooseHorse");
		if (flag) {
			horseID = index;
		}
		// Depends on Start having set instance and filled aa; otherwise this throws.
		instance.OO(index, flag);
	}

	public void OO(int index, bool flag)
	{
		// aa[index] holds the child components that SS collected, so SS must run for every index
		// before OO is called.
		Component[] vr = (Component[])aa[index];
		gcount = vr.Length;
		gbs[index].active = flag;
		for (var i2=0; i2<gcount; i2++) {
			vr[i2].active = flag;
		}
	}

	public void SS(int index, bool flag)
	{
		Component[] vr = null;
		gbs[index].active = flag;
		vr = gbs[index].GetComponentsInChildren(typeof(Component));
		// Pushed in index order, so aa[i] lines up with gbs[i].
		aa.Push(vr);
		gcount = vr.Length;
		if (gcount <= 0)
			return;
		for (var i2=0; i2<gcount; i2++) {
			vr[i2].gameObject.active = flag;
		}
	}
}
