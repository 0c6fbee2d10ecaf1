using UnityEngine;
using System;

[System.Serializable]
public class MainCamvas1 : MonoBehaviour
{
	[System.NonSerialized]
	public static MainCamvas1 instance;
	
	public GameObject[] gbs;
	public int count;
	public UnityScript.Lang.Array aa;
	public int gcount;
	
	public void Start()
	{
		// SSS needs Start to have run, because it uses instance.
		instance = this;
		aa = new UnityScript.Lang.Array(gbs.Length);
		count = gbs.Length;
		
		// horseID 1 or 2 keeps models 0 and 1. horseID 3 keeps 0 and 2. A higher ID keeps only
		// horseID-1.
		if (MainCamvas.horseID > 2)
		{
			if (MainCamvas.horseID == 3)
			{
				SS(1, false);
				
				for (int i = 3;i < count; i ++)
					SS(i, false);
			}
			else
			{
				for (int i = 0;i < count; i ++)
					if (i != MainCamvas.horseID - 1)
						SS(i, false);
			}
		}
		else
		{
			for (int i = 2;i < count; i ++)
				SS(i, false);
		}
		
		Debug.Log("ID:" + MainCamvas.horseID);
	}
	
	public static void SSS(int index, bool flag)
	{
		instance.OO(index, flag);
	}
	
	public void OO(int index, bool flag)
	{
		Debug.Log ("-----" + aa.length + "-----");
			
		
		// aa[index] holds gbs[index]'s components; a model that Start left shown gets them here.
		if (aa[index] == null) SS(index, flag);
		Component[] cpm = (Component[])aa[index];
		
		gcount = cpm.Length;
		gbs[index].active = flag;
	
		for (int i = 0;i < gcount; i ++)
			cpm[i].active = flag;
	}
	
	public void SS(int index, bool flag)
	{
		Component[] cpm = null;
	
	
		gbs[index].active = flag;
		cpm = gbs[index].GetComponentsInChildren(typeof(Component));
		// Components are stored even when empty, at the model's own index.
		aa[index] = cpm;
		gcount = cpm.Length;
		
		Debug.Log ("-----" + gcount + "-----" + flag);
	
		if (gcount <= 0)
		    return;
		    
		for (int i = 0;i < gcount; i ++)
		    cpm[i].gameObject.active = flag;
	}
}
