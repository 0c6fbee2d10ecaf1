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
	public UnityScript.Lang.Array modelComponents;
	public int gcount;
	static public int horseID;

	public void Start()
	{
		instance = this;
		modelComponents = new UnityScript.Lang.Array();
		count = gbs.Length;
		for (var i = 0; i < count; i++) {
			SetModelActiveAndStore(i, false);
		}
	}

	static public void ShowModel(int index, bool flag)
	{
		GameObject analytics = GameObject.Find("FacebookAnalytics");
		analytics.SendMessage("LogOpenChooseHorse");
		if (flag) {
			horseID = index;
		}
		// Depends on Start having set instance and filled modelComponents; otherwise this throws.
		instance.SetModelActive(index, flag);
	}

	public void SetModelActive(int index, bool flag)
	{
		// modelComponents[index] holds the child components that SetModelActiveAndStore collected,
		// so SetModelActiveAndStore must run for every index before SetModelActive is called.
		Component[] components = (Component[])modelComponents[index];
		gcount = components.Length;
		gbs[index].active = flag;
		for (var i2=0; i2<gcount; i2++) {
			components[i2].active = flag;
		}
	}

	public void SetModelActiveAndStore(int index, bool flag)
	{
		Component[] components = null;
		gbs[index].active = flag;
		components = gbs[index].GetComponentsInChildren(typeof(Component));
		// Pushed in index order, so modelComponents[i] lines up with gbs[i].
		modelComponents.Push(components);
		gcount = components.Length;
		if (gcount <= 0)
			return;
		for (var i2=0; i2<gcount; i2++) {
			components[i2].gameObject.active = flag;
		}
	}
}
