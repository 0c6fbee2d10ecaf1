/*
 * Static helpers for drawing GUI textures, sharing screen size, a scale factor and a platform
 * speed that init sets once. Call init before drawImage1 or drawImage3, because scale stays 0
 * until then and those methods draw at zero size. The digit routines read a texture as a strip of
 * ten equal-width frames and pick a frame through a UV rectangle.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ScreenDrawer : MonoBehaviour
{

	//Initialize variable
	[System.NonSerialized]
	public static float scale;

	[System.NonSerialized]
	public static int w;

	[System.NonSerialized]
	public static int h;

	[System.NonSerialized]
	public static float speed;

	[System.NonSerialized]
	public static bool isinit;

	[System.NonSerialized]
	public static int OS_WIN;

	[System.NonSerialized]
	public static int OS_MAC = 1;

	[System.NonSerialized]
	public static int OS_IOS = 2;

	[System.NonSerialized]
	public static int OS = OS_WIN;


	//FUNCTIONS
	public static void  init ()
	{
		// The isinit guard makes repeated calls do nothing, so screen size is read only on the
		// first call.
		if (isinit) return;
		isinit = true;
		w = Screen.width;
		h = Screen.height;
		// Widths below 800 scale against 1024, so 512 gives 0.5; any width of 800 or more passes
		// the second check and ends at 0.76171875.
		scale = w / 1024.0f;
		if (w >= 854) scale = 0.78125f;
		if (w >= 800) scale = 0.76171875f;
		string  os = SystemInfo.operatingSystem.Substring(0, 3);
		// Any system string not starting with Win or Mac falls to the last branch, which sets
		// OS_IOS and doubles speed.
		if (os == "Win") 
		{
			OS = OS_WIN;
			speed = 1;
		} 
		else if (os == "Mac") 
		{
			OS = OS_MAC;
			speed = 1;

		} 
		else 
		{
			OS = OS_IOS;
			speed = 2;
		}
	}
	public static void  drawNumberString ( Texture img ,int dx ,int dy , string number , int kx )
	{
		// The frame width is truncated to int when it is passed to drawTile.
		float frameWidth = img.width / 10.0f;
		var frameHeight = img.height;
		for (int i = 0; i < number.Length; i++) {
			int digit = UnityBuiltins.parseInt((number.Substring(i, 1)));
			drawTile (img, dx, dy, (int)frameWidth, frameHeight, digit);
			// Each digit moves right by the frame width plus kx; with a 200-pixel texture and kx
			// 2, digits sit 22 pixels apart.
			dx = (int)(dx + (frameWidth + kx));
		}
	}
	public static void  drawNumberString1 ( Texture img ,  int dx ,  int dy , int number , int kx )
	{
		if (img == null) {
			print ("parameter is null : void --> drawOneFrame");
			return ;
		}
			
		// number sets the UV offset to number/10, so 3 samples the strip from u 0.3 to 0.4.
		Graphics.DrawTexture (new Rect (dx, dy, img.width / 10, img.height), img, new Rect (1 * number / 10.0f, 0, 0.1f, 1.0f), 0, 0, 0, 0);

	}
	public static void  drawImage ( Texture img ,  int dx ,  int dy )
	{
		if (img == null) return;
		Graphics.DrawTexture ( new Rect(dx,dy,img.width,img.height),img,new Rect (0,0,1,1),0,0,0,0);
	}
	public static void  drawImage ( Texture img ,  int dx ,  int dy ,float rotate)
	{
		if (img == null) return;
		// Rotates the GUI matrix about the image centre and undoes it afterwards so later GUI
		// draws are not rotated.
		GUIUtility.RotateAroundPivot(rotate,new Vector2(dx+img.width/2,dy+img.height/2));
		Graphics.DrawTexture ( new Rect(dx,dy,img.width,img.height),img,new Rect (0,0,1,1),0,0,0,0);
		GUIUtility.RotateAroundPivot(-rotate,new Vector2(dx+img.width/2,dy+img.height/2));
	}
	public static void  drawTile ( Texture img ,  int dx ,  int dy ,  int dw ,  int dh ,  int col )
	{
		if (img == null) return;
		// The UV width is dw over the texture width and the offset is col tiles; a 200-wide
		// texture with dw 20 and col 3 gives u 0.3, width 0.1.
		float sampleWidth = dw * 1.0f / img.width * 1.0f;
		Graphics.DrawTexture (new Rect (dx, dy, dw, dh), img, new Rect (dw * col * 1.0f / img.width * 1.0f, 0, sampleWidth, 1.0f), 0, 0, 0, 0);
	}

	public static void  drawImage1 ( Texture img ,  int dx ,  int dy )
	{
		if (img == null) return;
		GUI.DrawTexture(new Rect(dx, dy, img.width * scale, img.height * scale), img, ScaleMode.ScaleToFit, true, 0);
	}
	public static void  drawImage2 ( Texture img ,  int dx ,  int dy )
	{
		if (img == null) return;
		GUI.DrawTexture(new Rect(dx, dy, (img.width * .7f) , (img.height * .7f) ), img, ScaleMode.ScaleToFit, true, 0);
	}
	public static void  drawImage3 ( Texture img ,  int dx ,  int dy )
	{
		if (img == null) return;
		// Applies both the fixed 70 percent factor and the scale set by init.
		Graphics.DrawTexture(new Rect(dx, dy, (img.width * .7f * scale), (img.height * .7f * scale) ), img,new Rect (0,0,1,1),0,0,0,0);
		
	}
	public virtual void  Main ()
	{
	}
	public ScreenDrawer()
	{}
}
