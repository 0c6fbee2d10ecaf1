using UnityEngine;

public partial class MainScene : MonoBehaviour
{
	/// <summary>
	/// Hands the mouse to the touch handlers, with y measured from the top as the GUI rects are,
	/// and steps the button frames.
	/// </summary>
	public virtual void Update()
	{
		this.FixedUpdate1();
		if (Input.GetMouseButtonDown(0))
			this.touchPressed((int)Input.mousePosition.x, (int)(ScreenDrawer.h - Input.mousePosition.y));
		if (Input.GetMouseButtonUp(0))
			this.touchReleased((int)Input.mousePosition.x, (int)(ScreenDrawer.h - Input.mousePosition.y));
	}

	/// <summary>
	/// Small screens (below 500) get the small font on every skin, the others the big one, as the
	/// width branches in OnGUI size them.
	/// </summary>
	public virtual void SetFonts()
	{
		Font font = ScreenDrawer.w < 500 ? this.fontSmall : this.fontBig;
		this.horse_skin.font = font;
		this.hosre_skin1.font = font;
		this.hosre_skin2.font = font;
		this.hosre_skin3.font = font;
	}

	Texture2D LoadGUI(Texture2D current, string name)
	{
		return current != null ? current : (Texture2D)Resources.Load("GUI/" + name, typeof(Texture2D));
	}

	// Title: the background, the start button's frames, About, More games, the title and the horses.
	public virtual void mainstageload()
	{
		this.mainImg = this.LoadGUI(this.mainImg, "mainbg");
		for (int i = 0; i < this.start.Length; i++)
			this.start[i] = this.LoadGUI(this.start[i], "start" + (i + 1));
		for (int i = 0; i < 2; i++)
		{
			this.about[i] = this.LoadGUI(this.about[i], "about" + (i + 1));
			this.moregames[i] = this.LoadGUI(this.moregames[i], "moregames" + (i + 1));
		}
		this.titleBigImg = this.LoadGUI(this.titleBigImg, "titleBigImg");
		this.horsebgImg = this.LoadGUI(this.horsebgImg, "horsebgImg");
		MainScene.isMainStageLoaded = true;
	}

	public virtual void mainstageunload()
	{
		this.mainImg = null;
		for (int i = 0; i < this.start.Length; i++)
			this.start[i] = null;
		for (int i = 0; i < 2; i++)
			this.about[i] = this.moregames[i] = null;
		this.titleBigImg = this.horsebgImg = null;
		MainScene.isMainStageLoaded = false;
	}

	// Mount page: its panels, arrows, stars, bars, figures and the gift, and what the maps share.
	public virtual void horsestageload()
	{
		this.sharedload();
		this.chainImg = this.LoadGUI(this.chainImg, "chainImg");
		this.dlgImg = this.LoadGUI(this.dlgImg, "dlgImg");
		this.prevImg = this.LoadGUI(this.prevImg, "prevImg");
		this.nextImg = this.LoadGUI(this.nextImg, "nextImg");
		this.starImg = this.LoadGUI(this.starImg, "starImg");
		this.infoImg = this.LoadGUI(this.infoImg, "infoImg");
		this.property = this.LoadGUI(this.property, "property");
		for (int i = 0; i < this.iImg.Length; i++)
			this.iImg[i] = this.LoadGUI(this.iImg[i], "iImg" + (i + 1));
		this.winsImg = this.LoadGUI(this.winsImg, "winsImg");
		this.numImg = this.LoadGUI(this.numImg, "numImg");
		this.numImgsmall1 = this.LoadGUI(this.numImgsmall1, "numImgsmall1");
		this.bianzi = this.LoadGUI(this.bianzi, "bianzi");
		this.biggift = this.LoadGUI(this.biggift, "biggift");
		this.bigxgift = this.LoadGUI(this.bigxgift, "bigxgift");
		this.isHorseStageLoaded = true;
	}

	public virtual void horsestageunload()
	{
		this.chainImg = this.dlgImg = this.prevImg = this.nextImg = this.starImg = this.infoImg = this.property = null;
		for (int i = 0; i < this.iImg.Length; i++)
			this.iImg[i] = null;
		this.winsImg = this.numImg = this.numImgsmall1 = this.bianzi = this.biggift = this.bigxgift = null;
		this.isHorseStageLoaded = false;
	}

	// Earth map: the map, its track line and star, and what the two maps share.
	public virtual void earthstageload()
	{
		this.sharedload();
		this.mapImg = this.LoadGUI(this.mapImg, "stagemap");
		this.trackline = this.LoadGUI(this.trackline, "trackline");
		this.star2 = this.LoadGUI(this.star2, "star2");
		this.isearthstageloaded = true;
	}

	public virtual void earthstageunload()
	{
		this.mapImg = this.trackline = this.star2 = null;
		this.isearthstageloaded = false;
	}

	// Pandora map: the map and its star, and what the two maps share.
	public virtual void pdlstageload()
	{
		this.sharedload();
		this.pdl = this.LoadGUI(this.pdl, "pdl");
		this.star1 = this.LoadGUI(this.star1, "star1");
		this.ispdlstageloaded = true;
	}

	public virtual void pdlstageunload()
	{
		this.pdl = this.star1 = null;
		this.ispdlstageloaded = false;
	}

	// What the mount page and the maps all draw or measure; no unload drops it.
	void sharedload()
	{
		this.mainBgImg = this.LoadGUI(this.mainBgImg, "mbg");
		this.titleImg = this.LoadGUI(this.titleImg, "titleImg");
		this.addImg = this.LoadGUI(this.addImg, "addImg");
		this.dollerImg = this.LoadGUI(this.dollerImg, "dollerImg");
		this.foodImg = this.LoadGUI(this.foodImg, "foodImg");
		this.numImg2 = this.LoadGUI(this.numImg2, "numImg2");
		this.numImgsmall2 = this.LoadGUI(this.numImgsmall2, "numImgsmall2");
		this.stageInfoImg = this.LoadGUI(this.stageInfoImg, "stageInfoImg");
		this.flagImg = this.LoadGUI(this.flagImg, "flagImg");
		this.pointImg = this.LoadGUI(this.pointImg, "pointImg");
		for (int i = 0; i < this.flashlight.Length; i++)
			this.flashlight[i] = this.LoadGUI(this.flashlight[i], "flashlight" + (i + 1));
	}

	/// <summary>
	/// The title's start button up to width 960, framed as Drawbutton frames it above, where
	/// touchPressed tests it and where its pressed frame is drawn.
	/// </summary>
	public virtual void Drawbutton1()
	{
		ScreenDrawer.drawImage3(this.start[this.indexOfImg], (int)((ScreenDrawer.w - 250 * ScreenDrawer.scale) / 2 - 10 * ScreenDrawer.scale), (int)(280 * ScreenDrawer.scale));
	}

	/// <summary>
	/// The gift icon over the area that touchPressed tests, pressed while it is touched.
	/// </summary>
	public virtual void Drawgift(int offsetY)
	{
		ScreenDrawer.drawImage3(MainScene.gifttouched ? this.bigxgift : this.biggift, (int)((ScreenDrawer.w - this.biggift.width * 0.7f * ScreenDrawer.scale) / 2), (int)(ScreenDrawer.h - 300 * ScreenDrawer.scale + offsetY));
	}

	/// <summary>
	/// Flashes the light on the newest open stage.
	/// </summary>
	public virtual void Drawlight(int x, int offsetY)
	{
		this.Drawlight1(x, offsetY, Game.openStage);
	}

	/// <summary>
	/// Flashes the light on the given stage (counted from 1), where OnGUI puts the flag.
	/// </summary>
	public virtual void Drawlight1(int x, int offsetY, int stage)
	{
		Texture2D light = this.flashlight[this.indexOfImg1];
		GUI.DrawTexture(new Rect(x - 48 * ScreenDrawer.scale + Game.mapx[stage - 1] * ScreenDrawer.scale * 0.95f - 3 * ScreenDrawer.scale, -offsetY + 30 * ScreenDrawer.scale + Game.mapy[stage - 1] * ScreenDrawer.scale * 0.95f - 40 * ScreenDrawer.scale, light.width * ScreenDrawer.scale, light.height * ScreenDrawer.scale), light);
	}

	public virtual string GetStr(string[] parts)
	{
		return string.Concat(parts);
	}

	/// <summary>
	/// The register window. Registering is a paid SMS service that is not here, so it only has
	/// its Back button.
	/// </summary>
	public virtual void doREG(int wid)
	{
		if (GUI.Button(new Rect(150 * ScreenDrawer.scale, 520 * ScreenDrawer.scale, 200 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[5]))
		{
			this.buttonAudio();
			this.isShowReg = false;
		}
	}

	public virtual void initSMS()
	{
		MainScene.sence = new Sence();
		MainScene.isSending = false;
		MainScene.smsStr = string.Empty;
	}
}
