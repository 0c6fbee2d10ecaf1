/*
 * Hides the horse models in gbs that the chosen MainCamvas.horseID does not use, and caches each
 * model's child components so ShowModel can switch them on or off later. Start picks what stays
 * visible, SetModelActiveAndStore hides a model and fills its cache slot, and SetModelActive
 * reuses that slot.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MainCamvas1 : MonoBehaviour
{
	[System.NonSerialized]
	public static MainCamvas1 instance;
	
	public GameObject[] gbs;
	public int count;
	public UnityScript.Lang.Array modelComponents;
	public int gcount;
	
	public void Start()
	{
		// ShowModel needs Start to have run, because it uses instance.
		instance = this;
		modelComponents = new UnityScript.Lang.Array(gbs.Length);
		count = gbs.Length;
		
		// horseID 1 or 2 keeps slots 0 and 1, horseID 3 keeps slots 0 and 2, and higher IDs keep
		// only horseID - 1; with horseID 5 and six models, only slot 4 stays.
		if (MainCamvas.horseID > 2)
		{
			if (MainCamvas.horseID == 3)
			{
				SetModelActiveAndStore(1, false);
				
				for (int i = 3;i < count; i ++)
					SetModelActiveAndStore(i, false);
			}
			else
			{
				for (int i = 0;i < count; i ++)
					if (i != MainCamvas.horseID - 1)
						SetModelActiveAndStore(i, false);
			}
		}
		else
		{
			for (int i = 2;i < count; i ++)
				SetModelActiveAndStore(i, false);
		}
		
		Debug.Log("ID:" + MainCamvas.horseID);
	}
	
	public static void ShowModel(int index, bool flag)
	{
		instance.SetModelActive(index, flag);
	}
	
	public void SetModelActive(int index, bool flag)
	{
		Debug.Log ("-----" + modelComponents.length + "-----");
			
		
		// modelComponents[index] holds gbs[index]'s components; a model that Start left shown gets
		// them here.
		if (modelComponents[index] == null) SetModelActiveAndStore(index, flag);
		// gcount is shared and holds the count of the last model handled.
		Component[] components = (Component[])modelComponents[index];
		
		gcount = components.Length;
		gbs[index].active = flag;
	
		for (int i = 0;i < gcount; i ++)
			components[i].active = flag;
	}
	
	public void SetModelActiveAndStore(int index, bool flag)
	{
		Component[] components = null;
	
	
		gbs[index].active = flag;
		// The root's active flag is set before the children are collected, and then each child's
		// object gets the same flag.
		components = gbs[index].GetComponentsInChildren(typeof(Component));
		// Components are stored even when empty, at the model's own index.
		modelComponents[index] = components;
		gcount = components.Length;
		
		Debug.Log ("-----" + gcount + "-----" + flag);
	
		if (gcount <= 0)
		    return;
		    
		for (int i = 0;i < gcount; i ++)
		    components[i].gameObject.active = flag;
	}
}
