/*
 * Draws the menu scene's whole immediate-mode interface on each OnGUI call and advances its timers
 * in the same pass, so every counter here moves once per call rather than once per frame. The
 * static MainScene.state picks one of four screens: the main screen, the horse screen, the stage
 * map, and the second map drawn from the pdl texture. Each screen slides in or out by moving a
 * static offset toward 0 or toward an initial value, and when the slide ends it switches state and
 * calls the matching load and unload methods. After the screen, a shared pass draws the popup
 * described by windowId and windowMode, including purchase popups that spend Game.myMoney and
 * store ownership in PlayerPrefs. The call ends with drawHit and, while isIndi is set, a
 * screen-covering box with indiImg drawn over it.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class MainScene : MonoBehaviour
{
	/// <summary>
	/// Unity runs this once per GUI event, which is at least twice a frame (layout, then repaint).
	/// GUI.Button reports a click only in the call that handles that input event. The counters
	/// below (presstimes, mainTimes, horseTimes, stageTimes, startTimes, checkTimes, indiTimes)
	/// change on every call, so all timings in this method are measured in calls, not frames or
	/// seconds.
	/// </summary>
	public virtual void OnGUI()
	{
		this.SetFonts();
		// Chooses the skin and font sizes from ScreenDrawer.w. Below 500 it uses hosre_skin1 with
		// 16 everywhere; otherwise it uses horse_skin with 32 for buttons and windows and 36 for
		// labels. The first assignment in each branch runs before GUI.skin is swapped, so it
		// resizes the button font of whichever skin was active up to that point. At exactly 500
		// this picks the large skin, while the later "> 500" drawing tests take their small
		// branches.
		if (ScreenDrawer.w < 500)
		{
			GUI.skin.button.fontSize = 16;
			GUI.skin = this.hosre_skin1;
			this.hosre_skin1.button.fontSize = 16;
			this.hosre_skin1.label.fontSize = 16;
			this.hosre_skin1.window.fontSize = 16;
			// Vector2 is a struct and contentOffset is a property, so the value is copied out, its
			// y changed, and the copy written back; assigning contentOffset.y directly on the
			// property would not compile. The offset is set to the same value as the window font
			// size (16 or 32).
			Vector2 contentOffset = this.hosre_skin1.window.contentOffset;
			contentOffset.y = 16f;
			this.hosre_skin1.window.contentOffset = contentOffset;
		}
		else
		{
			GUI.skin.button.fontSize = 32;
			GUI.skin = this.horse_skin;
			this.horse_skin.button.fontSize = 32;
			this.horse_skin.label.fontSize = 36;
			this.horse_skin.window.fontSize = 32;
			Vector2 contentOffset = this.horse_skin.window.contentOffset;
			contentOffset.y = 32f;
			this.horse_skin.window.contentOffset = contentOffset;
		}
		// The state is read once into currentState and the screens form one else-if chain. A
		// transition made while drawing one screen therefore takes effect on the next call, and
		// the rest of this call still finishes the old screen.
		int currentState = MainScene.state;
		if (currentState == ST_MAIN)
		{
			// On the main screen, Escape quits the application. Otherwise, Delete wipes every
			// PlayerPrefs key: saved money, food, horse purchases, and the rating and gift flags
			// read elsewhere in this method. Game fields already in memory keep their values.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			else
			{
				if (Input.GetKeyDown(KeyCode.Delete))
				{
					PlayerPrefs.DeleteAll();
				}
			}
			// presstimes works as a lockout. A button handler sets it to 200 and clears showpress;
			// each call then subtracts one, and the call that reaches 0 sets showpress again. Once
			// it is 0, the else branch keeps showpress true on every call. The same block is
			// repeated in each of the four screens, so the countdown keeps running across screen
			// changes.
			if (MainScene.presstimes > 0)
			{
				MainScene.presstimes--;
				if (MainScene.presstimes == 0)
				{
					MainScene.showpress = true;
				}
			}
			else
			{
				MainScene.showpress = true;
			}
			// SA_IN slides the main screen in: mainTimes rises by 5 × speed per call and is
			// clamped at 0. It only reaches its rest value if it started at or below 0, which the
			// transition code ensures by setting it to MAIN_INIT_Y before switching here.
			if (MainScene.stateAction == SA_IN)
			{
				// The float sum is cast to int, which truncates toward zero. For example,
				// mainTimes -37 with speed 1.5 gives (int)(-37 + 7.5) = (int)(-29.5) = -29, so a
				// fractional step is lost on every call.
				MainScene.mainTimes = (int)(mainTimes + 5f * ScreenDrawer.speed);
				if (MainScene.mainTimes > 0)
				{
					MainScene.mainTimes = 0;
				}
				// horsestageunload runs on every call while the slide-in lasts, not just once.
				// Whatever it releases must stay safe to release repeatedly.
				this.horsestageunload();
			}
			// SA_OUT slides the main screen out. mainTimes falls by 5 × speed per call. Once it
			// reaches MAIN_INIT_Y, it is clamped there and the scene moves to the horse screen
			// with SA_IN, loading that screen's assets. horseTimes is not set here, so the horse
			// screen starts sliding from whatever value horseTimes already holds.
			if (MainScene.stateAction == SA_OUT)
			{
				MainScene.mainTimes = (int)(mainTimes - 5f * ScreenDrawer.speed);
				if (MainScene.mainTimes <= MainScene.MAIN_INIT_Y)
				{
					MainScene.mainTimes = MainScene.MAIN_INIT_Y;
					MainScene.state = ST_HORSE;
					MainScene.stateAction = SA_IN;
					this.horsestageload();
				}
			}
			// The background is loaded lazily from a Resources folder the first time the main
			// screen draws. The horse screen never clears mainImg, so after the first load it
			// stays referenced.
			if (this.mainImg == null)
			{
				this.mainImg = (Texture2D)Resources.Load("GUI/mainbg", typeof(Texture2D));
			}
			// For ScreenDrawer.w above 500, the background stretches over the full Screen.width ×
			// Screen.height. Otherwise it is drawn in a fixed 480 × 320 rectangle, the
			// small-screen layout this method assumes throughout.
			if (ScreenDrawer.w > 500)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.mainImg);
			}
			else
			{
				GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), this.mainImg);
			}
			// Only start[5], the pressed start image, is loaded here. The horse screen tests
			// start[5] for non-null as its cue to drop all six start slots and call
			// Resources.UnloadUnusedAssets.
			if (this.start[5] == null)
			{
				this.start[5] = (Texture2D)Resources.Load("GUI/start6", typeof(Texture2D));
			}
			// Large layout. The start button, about and more-games images are drawn only while no
			// popup is showing, so a popup hides them.
			if (ScreenDrawer.w > 500)
			{
				if (!MainScene.showWindow)
				{
					// While starttouched is set, the pressed image start[5] replaces the normal
					// button at a fixed spot. For example, with ScreenDrawer.w 1280 and scale 1, x
					// = (1280 − 250) / 2 − 60 = 455 and y = 300. At or below 960, the offsets
					// become −10 and 280.
					if (MainScene.starttouched)
					{
						if (ScreenDrawer.w > 960)
						{
							ScreenDrawer.drawImage3(this.start[5], (int)((ScreenDrawer.w - 250f * ScreenDrawer.scale) / 2f - 60f * ScreenDrawer.scale), (int)(300f * ScreenDrawer.scale));
						}
						else
						{
							ScreenDrawer.drawImage3(this.start[5], (int)((ScreenDrawer.w - 250f * ScreenDrawer.scale) / 2f - 10f * ScreenDrawer.scale), (int)(280f * ScreenDrawer.scale));
						}
					}
					else
					{
						// The unpressed start button comes from Drawbutton above 960 and
						// Drawbutton1 otherwise. This is the same threshold that chose the pressed
						// image's offsets.
						if (ScreenDrawer.w > 960)
						{
							this.Drawbutton();
						}
						else
						{
							this.Drawbutton1();
						}
					}
					// The about and more-games images are both drawn at 0.9 of their texture size
					// and sit on the bottom edge, with more-games at the far right and about just
					// left of it. For example, with moregames[0] 200 px wide and about[0] 180 px
					// wide, more-games starts at ScreenDrawer.w − 180 and about at ScreenDrawer.w
					// − 180 − 162. Index 1 of each array is the image shown while the matching
					// touched flag is set.
					if (MainScene.abouttouched)
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * 0.9f - about[0].width * 0.9f, ScreenDrawer.h - about[0].height * 0.9f, about[0].width * 0.9f, about[0].height * 0.9f), this.about[1]);
					}
					else
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * 0.9f - about[0].width * 0.9f, ScreenDrawer.h - about[0].height * 0.9f, about[0].width * 0.9f, about[0].height * 0.9f), this.about[0]);
					}
					if (MainScene.moregamestouched)
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * 0.9f, ScreenDrawer.h - moregames[0].height * 0.9f, moregames[0].width * 0.9f, moregames[0].height * 0.9f), this.moregames[1]);
					}
					else
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * 0.9f, ScreenDrawer.h - moregames[0].height * 0.9f, moregames[0].width * 0.9f, moregames[0].height * 0.9f), this.moregames[0]);
					}
				}
			}
			else
			{
				// Small layout, mirroring the large one. The pressed start image always uses the
				// −10 / 280 offsets, the button always comes from Drawbutton1, and the about and
				// more-games sizes are also multiplied by ScreenDrawer.scale.
				if (!MainScene.showWindow)
				{
					if (MainScene.starttouched)
					{
						ScreenDrawer.drawImage3(this.start[5], (int)((ScreenDrawer.w - 250f * ScreenDrawer.scale) / 2f - 10f * ScreenDrawer.scale), (int)(280f * ScreenDrawer.scale));
					}
					else
					{
						this.Drawbutton1();
					}
					if (MainScene.abouttouched)
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * ScreenDrawer.scale * 0.9f - about[0].width * ScreenDrawer.scale, ScreenDrawer.h - about[0].height * ScreenDrawer.scale * 0.9f, about[0].width * 0.9f * ScreenDrawer.scale, about[0].height * 0.9f * ScreenDrawer.scale), this.about[1]);
					}
					else
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * ScreenDrawer.scale * 0.9f - about[0].width * ScreenDrawer.scale, ScreenDrawer.h - about[0].height * ScreenDrawer.scale * 0.9f, about[0].width * 0.9f * ScreenDrawer.scale, about[0].height * 0.9f * ScreenDrawer.scale), this.about[0]);
					}
					if (MainScene.moregamestouched)
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * ScreenDrawer.scale * 0.9f, ScreenDrawer.h - moregames[0].height * ScreenDrawer.scale * 0.9f, moregames[0].width * 0.9f * ScreenDrawer.scale, moregames[0].height * 0.9f * ScreenDrawer.scale), this.moregames[1]);
					}
					else
					{
						GUI.DrawTexture(new Rect(ScreenDrawer.w - moregames[0].width * ScreenDrawer.scale * 0.9f, ScreenDrawer.h - moregames[0].height * ScreenDrawer.scale * 0.9f, moregames[0].width * 0.9f * ScreenDrawer.scale, moregames[0].height * 0.9f * ScreenDrawer.scale), this.moregames[0]);
					}
				}
			}
			// The title is drawn after the buttons so it lies on top of them. Above 500 it is
			// drawn at 0.8 of its size, centred and nudged 16 px right and 20 px above the top
			// edge; otherwise drawImage1 places it with offsets multiplied by scale.
			if (ScreenDrawer.w > 500)
			{
				GUI.DrawTexture(new Rect((ScreenDrawer.w - titleBigImg.width * 0.8f) / 2f + 16f, -20f, titleBigImg.width * 0.8f, titleBigImg.height * 0.8f), this.titleBigImg);
			}
			else
			{
				ScreenDrawer.drawImage1(this.titleBigImg, (int)((ScreenDrawer.w - titleBigImg.width * ScreenDrawer.scale) / 2f + 16f * ScreenDrawer.scale), (int)(-50f * ScreenDrawer.scale));
			}
			// horsebgImg is anchored to the bottom-left corner. Its y is ScreenDrawer.h minus its
			// drawn height, so its bottom edge meets ScreenDrawer.h at any scale.
			GUI.DrawTexture(new Rect(0f * ScreenDrawer.scale, ScreenDrawer.h - horsebgImg.height * 0.8f * ScreenDrawer.scale, horsebgImg.width * 0.8f * ScreenDrawer.scale, horsebgImg.height * 0.8f * ScreenDrawer.scale), this.horsebgImg);
			// The skin is applied again after the main screen has drawn. The shared popup pass
			// further down in this call then starts from the same skin and font sizes chosen at
			// the top.
			if (ScreenDrawer.w < 500)
			{
				GUI.skin.button.fontSize = 16;
				GUI.skin = this.hosre_skin1;
				this.hosre_skin1.button.fontSize = 16;
				this.hosre_skin1.label.fontSize = 16;
				this.hosre_skin1.window.fontSize = 16;
				Vector2 contentOffset = this.hosre_skin1.window.contentOffset;
				contentOffset.y = 16f;
				this.hosre_skin1.window.contentOffset = contentOffset;
			}
			else
			{
				GUI.skin.button.fontSize = 32;
				GUI.skin = this.horse_skin;
				this.horse_skin.button.fontSize = 32;
				this.horse_skin.label.fontSize = 36;
				this.horse_skin.window.fontSize = 32;
				Vector2 contentOffset = this.horse_skin.window.contentOffset;
				contentOffset.y = 32f;
				this.horse_skin.window.contentOffset = contentOffset;
			}
		}
		else
		{
			if (currentState == ST_HORSE)
			{
				// On the horse screen, a non-null start[5] means the main screen's start images
				// are still referenced. All six slots are cleared so Resources.UnloadUnusedAssets
				// can free them. After that start[5] is null, so this runs once per visit until
				// the main screen loads it again.
				if (this.start[5] != null)
				{
					this.start[0] = null;
					this.start[1] = null;
					this.start[2] = null;
					this.start[3] = null;
					this.start[4] = null;
					this.start[5] = null;
					Resources.UnloadUnusedAssets();
				}
				// leftX puts the left panel 10 scaled px from the left edge. rightX puts the right
				// panel 15 scaled px from the right edge. For example, Screen.width 1280, dlgImg
				// 400 px wide and scale 1 give rightX = 1280 − 400 − 15 = 865. offsetY collects
				// the vertical slide offset for both panels.
				float leftX = 10f * ScreenDrawer.scale;
				float rightX = Screen.width - dlgImg.width * ScreenDrawer.scale - 15f * ScreenDrawer.scale;
				int offsetY = 0;
				MainScene.stopdrawgift = true;
				if (MainScene.presstimes > 0)
				{
					MainScene.presstimes--;
					if (MainScene.presstimes == 0)
					{
						MainScene.showpress = true;
					}
				}
				else
				{
					MainScene.showpress = true;
				}
				// Once the slide-in has finished (horseTimes is 0), checkTimes counts calls. On
				// the call where it becomes exactly 5, Game.checkFoodAdd runs. Its result is kept
				// in todayGetFood, and a positive amount opens popup 13, whose text shows that
				// number. The counter keeps rising past 5 afterwards, so this method does not
				// trigger the check again while checkTimes stays above 5.
				if (MainScene.horseTimes == 0)
				{
					MainScene.checkTimes++;
					if (MainScene.checkTimes == 5)
					{
						MainScene.todayGetFood = Game.checkFoodAdd();
						if (MainScene.todayGetFood > 0)
						{
							MainScene.openWindow(13, WM_BACK);
						}
					}
				}
				// Slide-in for the horse screen. horseTimes rises by 10 × speed per call, clamped
				// at 0, and drives offsetY. A negative value draws both panels higher, so they
				// come down into place. The main, pdl and earth stages are unloaded on every call
				// while this lasts.
				if (MainScene.stateAction == SA_IN)
				{
					MainScene.horseTimes = (int)(horseTimes + 10f * ScreenDrawer.speed);
					if (MainScene.horseTimes > 0)
					{
						MainScene.horseTimes = 0;
					}
					offsetY = MainScene.horseTimes;
					this.mainstageunload();
					this.pdlstageunload();
					this.earthstageunload();
				}
				// Slide-out. horseTimes falls by 10 × speed per call and offsetY follows it,
				// lifting the panels away. The end test compares with HORSE_INIT_Y multiplied by
				// scale, unlike the main screen's unscaled MAIN_INIT_Y. stateGo picks the target:
				// 0 goes to the main screen, 1 to ST_STAGE, 4 to ST_STAGEPDL. Only the 0 branch
				// clamps horseTimes to its start value; any other stateGo keeps the slide-out
				// going.
				if (MainScene.stateAction == SA_OUT)
				{
					MainScene.horseTimes = (int)(horseTimes - 10f * ScreenDrawer.speed);
					if (horseTimes <= HORSE_INIT_Y * ScreenDrawer.scale)
					{
						if (MainScene.stateGo == 0)
						{
							MainScene.horseTimes = (int)(HORSE_INIT_Y * ScreenDrawer.scale);
							MainScene.state = ST_MAIN;
							MainScene.stateAction = SA_IN;
							// mainTimes is reset to the scaled MAIN_INIT_Y, so the main screen's
							// SA_IN has a full distance to climb back to 0.
							MainScene.mainTimes = (int)(MAIN_INIT_Y * ScreenDrawer.scale);
							this.mainstageload();
						}
						else
						{
							if (MainScene.stateGo == 1)
							{
								MainScene.state = ST_STAGE;
								// Both map screens start with stageTimes at the scaled
								// STAGE_INIT_Y. Their own SA_IN then raises it to 0, and this
								// value later drives their offset.
								MainScene.stageTimes = (int)(STAGE_INIT_Y * ScreenDrawer.scale);
								MainScene.stateAction = SA_IN;
								this.earthstageload();
							}
							else
							{
								if (MainScene.stateGo == 4)
								{
									MainScene.state = ST_STAGEPDL;
									MainScene.stageTimes = (int)(STAGE_INIT_Y * ScreenDrawer.scale);
									MainScene.stateAction = SA_IN;
									this.pdlstageload();
								}
							}
						}
					}
					offsetY = MainScene.horseTimes;
				}
				// The shared background and small title image are drawn first, so the panels and
				// chains cover them. The large/small split follows the main screen's rule: full
				// screen above 500, fixed 480 × 320 otherwise.
				if (ScreenDrawer.w > 500)
				{
					GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.mainBgImg);
					GUI.DrawTexture(new Rect(0f, -20f, titleImg.width, titleImg.height), this.titleImg);
				}
				else
				{
					GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), this.mainBgImg);
					ScreenDrawer.drawImage1(this.titleImg, 0, (int)(-20f * ScreenDrawer.scale));
				}
				// dispOffY is added only for the two panels and their contents, and subtracted
				// again before the bottom buttons. The back and start buttons and the gift
				// therefore move only with the slide offset.
				offsetY += MainScene.dispOffY;
				// Each panel hangs from two chain images, 22 × 207 scaled, starting 50 scaled px
				// above the offset. They sit at panel x + 50 and panel x + (dlgImg width − 80).
				// For example, with dlgImg 400 px wide and scale 1, the left panel's chains are at
				// leftX + 50 and leftX + 320.
				GUI.DrawTexture(new Rect(leftX + 50f * ScreenDrawer.scale, -50f * ScreenDrawer.scale + offsetY, 22f * ScreenDrawer.scale, 207f * ScreenDrawer.scale), this.chainImg);
				GUI.DrawTexture(new Rect(leftX + (this.dlgImg.width - 80) * ScreenDrawer.scale, -50f * ScreenDrawer.scale + offsetY, 22f * ScreenDrawer.scale, 207f * ScreenDrawer.scale), this.chainImg);
				// The panel image itself starts at offsetY + 40 scaled px (65 − 25), under the
				// lower ends of its chains, and is drawn at dlgImg's size times scale.
				GUI.DrawTexture(new Rect(leftX, offsetY + 65f * ScreenDrawer.scale - 25f * ScreenDrawer.scale, dlgImg.width * ScreenDrawer.scale, dlgImg.height * ScreenDrawer.scale), this.dlgImg);
				GUI.DrawTexture(new Rect(rightX + 50f * ScreenDrawer.scale, -50f * ScreenDrawer.scale + offsetY, 22f * ScreenDrawer.scale, 207f * ScreenDrawer.scale), this.chainImg);
				GUI.DrawTexture(new Rect(rightX + (this.dlgImg.width - 80) * ScreenDrawer.scale, -50f * ScreenDrawer.scale + offsetY, 22f * ScreenDrawer.scale, 207f * ScreenDrawer.scale), this.chainImg);
				GUI.DrawTexture(new Rect(rightX, offsetY + 65f * ScreenDrawer.scale - 25f * ScreenDrawer.scale, dlgImg.width * ScreenDrawer.scale, dlgImg.height * ScreenDrawer.scale), this.dlgImg);
				// horseRender is indexed by nowHorseId, so it needs an entry for every id the
				// horse screen can show. The render is a 240 × 240 scaled square inside the left
				// panel.
				GUI.DrawTexture(new Rect(leftX + 80f * ScreenDrawer.scale, offsetY + 100f * ScreenDrawer.scale, 240f * ScreenDrawer.scale, 240f * ScreenDrawer.scale), this.horseRender[MainScene.nowHorseId]);
				// The buy button appears only for a horse whose Game.buyHorse entry is 0, and only
				// while no popup is open. Ids 1 to 7 map to purchase popups 7, 8, 15, 20, 21, 26
				// and 27, all in WM_DECLARE mode. Id 0 matches none of them, so clicking does
				// nothing for it.
				if (!MainScene.showWindow && Game.buyHorse[MainScene.nowHorseId] == 0)
				{
					if (GUI.Button(new Rect(leftX + 260f * ScreenDrawer.scale, offsetY + 250f * ScreenDrawer.scale, 124f * ScreenDrawer.scale, 58f * ScreenDrawer.scale), MainScene.txts[90]))
					{
						if (MainScene.nowHorseId == 1)
						{
							MainScene.openWindow(7, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 2)
						{
							MainScene.openWindow(8, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 3)
						{
							MainScene.openWindow(15, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 4)
						{
							MainScene.openWindow(20, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 5)
						{
							MainScene.openWindow(21, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 6)
						{
							MainScene.openWindow(26, WM_DECLARE);
						}
						if (MainScene.nowHorseId == 7)
						{
							MainScene.openWindow(27, WM_DECLARE);
						}
					}
				}
				// The previous and next arrow images sit on either side of the render, 40 and 350
				// scaled px into the panel, at offsetY + 180 scaled.
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale, offsetY + 180f * ScreenDrawer.scale, prevImg.width * ScreenDrawer.scale, prevImg.height * ScreenDrawer.scale), this.prevImg);
				GUI.DrawTexture(new Rect(leftX + 350f * ScreenDrawer.scale, offsetY + 180f * ScreenDrawer.scale, nextImg.width * ScreenDrawer.scale, nextImg.height * ScreenDrawer.scale), this.nextImg);
				// Above 500 the label rectangle keeps a fixed 160 px width; below that the width
				// is multiplied by scale. Only the position is scaled on large screens.
				if (ScreenDrawer.w > 500)
				{
					GUI.Label(new Rect(leftX + 132f * ScreenDrawer.scale, offsetY + 65f * ScreenDrawer.scale, 160f, 36f), MainScene.txts[18]);
				}
				else
				{
					GUI.Label(new Rect(leftX + 132f * ScreenDrawer.scale, offsetY + 65f * ScreenDrawer.scale, 160f * ScreenDrawer.scale, 36f), MainScene.txts[18]);
				}
				// The star count comes from nowHorseId. Ids 0 to 3 show id + 1 stars (id 2 shows
				// 3). Ids 4 and 5 show 4. Any id above 5 shows 5. Stars are drawn at half size,
				// spaced 0.51 of the star width apart, so neighbours leave a small gap.
				if (MainScene.nowHorseId > 5)
				{
					for (int i = 0; i < 5; i++)
					{
						GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + i * (float)this.starImg.width * 0.51f * ScreenDrawer.scale, 250f * ScreenDrawer.scale + offsetY, starImg.width * 0.5f * ScreenDrawer.scale, starImg.height * 0.5f * ScreenDrawer.scale), this.starImg);
					}
				}
				else
				{
					if (MainScene.nowHorseId > 3 && MainScene.nowHorseId < 6)
					{
						for (int j = 0; j < 4; j++)
						{
							GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + j * (float)this.starImg.width * 0.51f * ScreenDrawer.scale, 250f * ScreenDrawer.scale + offsetY, starImg.width * 0.5f * ScreenDrawer.scale, starImg.height * 0.5f * ScreenDrawer.scale), this.starImg);
						}
					}
					else
					{
						for (int k = 0; k < MainScene.nowHorseId + 1; k++)
						{
							GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + k * (float)this.starImg.width * 0.51f * ScreenDrawer.scale, 250f * ScreenDrawer.scale + offsetY, starImg.width * 0.5f * ScreenDrawer.scale, starImg.height * 0.5f * ScreenDrawer.scale), this.starImg);
						}
					}
				}
				// Each of the four stat rows has a property bar whose length grows with the horse:
				// property.width × scale × (3 + nowHorseId) / 10. For example, id 0 draws 30% of
				// the texture width, id 2 draws 50%, and id 7 draws the full width. The rows sit
				// at 332, 394, 456 and 518 scaled px below the offset, 62 apart.
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale, offsetY + 325f * ScreenDrawer.scale, infoImg.width * ScreenDrawer.scale, infoImg.height * ScreenDrawer.scale), this.infoImg);
				GUI.DrawTexture(new Rect(leftX + 45f * ScreenDrawer.scale + infoImg.width * ScreenDrawer.scale, offsetY + 332f * ScreenDrawer.scale, property.width * ScreenDrawer.scale * (3 + MainScene.nowHorseId) / 10f, property.height * ScreenDrawer.scale), this.property);
				GUI.DrawTexture(new Rect(leftX + 45f * ScreenDrawer.scale + infoImg.width * ScreenDrawer.scale, offsetY + 394f * ScreenDrawer.scale, property.width * ScreenDrawer.scale * (3 + MainScene.nowHorseId) / 10f, property.height * ScreenDrawer.scale), this.property);
				GUI.DrawTexture(new Rect(leftX + 45f * ScreenDrawer.scale + infoImg.width * ScreenDrawer.scale, offsetY + 456f * ScreenDrawer.scale, property.width * ScreenDrawer.scale * (3 + MainScene.nowHorseId) / 10f, property.height * ScreenDrawer.scale), this.property);
				GUI.DrawTexture(new Rect(leftX + 45f * ScreenDrawer.scale + infoImg.width * ScreenDrawer.scale, offsetY + 518f * ScreenDrawer.scale, property.width * ScreenDrawer.scale * (3 + MainScene.nowHorseId) / 10f, property.height * ScreenDrawer.scale), this.property);
				// Each stat row gets an add image 341 scaled px into the panel and 5 scaled px
				// above the row's 325 + 62 × n line, matching the rows of the loop below.
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + 301f * ScreenDrawer.scale, offsetY + 325f * ScreenDrawer.scale - 5f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + 301f * ScreenDrawer.scale, offsetY + 387f * ScreenDrawer.scale - 5f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + 301f * ScreenDrawer.scale, offsetY + 449f * ScreenDrawer.scale - 5f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
				GUI.DrawTexture(new Rect(leftX + 40f * ScreenDrawer.scale + 301f * ScreenDrawer.scale, offsetY + 511f * ScreenDrawer.scale - 5f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
				// One pass per stat, in a fixed order. Pass 0 uses SpeedPower, 1 Speed, 2
				// Recovery, 3 Stamina. Each pass loads a1, a2 and a3 from the stat's plain, _def
				// and _max arrays for the current horse. The order matters because the resulting
				// a1rate to a4rate feed popups 0 to 3, in the same order.
				for (int l = 0; l < 4; l++)
				{
					if (l == 0)
					{
						this.a1 = Game.mySpeedPower[MainScene.nowHorseId];
						this.a2 = Game.mySpeedPower_def[MainScene.nowHorseId];
						this.a3 = Game.mySpeedPower_max[MainScene.nowHorseId];
					}
					if (l == 1)
					{
						this.a1 = Game.mySpeed[MainScene.nowHorseId];
						this.a2 = Game.mySpeed_def[MainScene.nowHorseId];
						this.a3 = Game.mySpeed_max[MainScene.nowHorseId];
					}
					if (l == 2)
					{
						this.a1 = Game.myRecovery[MainScene.nowHorseId];
						this.a2 = Game.myRecovery_def[MainScene.nowHorseId];
						this.a3 = Game.myRecovery_max[MainScene.nowHorseId];
					}
					if (l == 3)
					{
						this.a1 = Game.myStamina[MainScene.nowHorseId];
						this.a2 = Game.myStamina_def[MainScene.nowHorseId];
						this.a3 = Game.myStamina_max[MainScene.nowHorseId];
					}
					// The ratio measures how far a1 has moved from a2 toward a3. For Stamina the
					// numerator and denominator are both negated, which gives the same quotient in
					// exact arithmetic, so all four stats use one formula with the signs swapped
					// for the last.
					float ratio = (this.a1 - this.a2) / (this.a3 - this.a2);
					if (l == 3)
					{
						ratio = (this.a2 - this.a1) / (this.a2 - this.a3);
					}
					// The level is the ratio scaled to tenths and converted by parseInt. The rates
					// are that level times 10, a percentage. For example, a ratio of 0.5 gives
					// level 5 and a rate of 50, which popups 0 to 3 show after a "%". These fields
					// are filled only while the horse screen draws, and the popup pass runs later
					// in the same call.
					int level = UnityBuiltins.parseInt(ratio * 10f);
					if (l == 0)
					{
						this.a1rate = level * 10;
					}
					if (l == 1)
					{
						this.a2rate = level * 10;
					}
					if (l == 2)
					{
						this.a3rate = level * 10;
					}
					if (l == 3)
					{
						this.a4rate = level * 10;
					}
					// Draws level + 1 passes of iImg for this stat, so even level 0 draws once.
					// Every pass uses the same rectangle, so the bar's visible length comes from
					// the width term iImg[0].width × scale × (1 + nowHorseId + 0.2 × level) / 10.
					// For example, id 2 at level 5 gives (1 + 2 + 1) / 10 = 0.4 of the texture
					// width.
					for (int m = 0; m < level + 1; m++)
					{
						GUI.DrawTexture(new Rect(leftX + 32f * ScreenDrawer.scale + 160f * ScreenDrawer.scale, offsetY + ((325 + 62 * l) * ScreenDrawer.scale + 7f * ScreenDrawer.scale), iImg[0].width * ScreenDrawer.scale * (1f + nowHorseId + level * 0.2f) / 10f, iImg[0].height * ScreenDrawer.scale), this.iImg[l]);
					}
				}
				// The right panel starts with the txts[19] heading and winsImg. Its label
				// rectangles follow the same rule as the left panel: fixed width above 500, scaled
				// width below.
				if (ScreenDrawer.w > 500)
				{
					GUI.Label(new Rect(rightX + 50f * ScreenDrawer.scale, offsetY + 65f * ScreenDrawer.scale, 180f, 36f), MainScene.txts[19]);
				}
				else
				{
					GUI.Label(new Rect(rightX + 50f * ScreenDrawer.scale, offsetY + 65f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), MainScene.txts[19]);
				}
				GUI.DrawTexture(new Rect(rightX + 48f * ScreenDrawer.scale, offsetY + 140f * ScreenDrawer.scale, winsImg.width * ScreenDrawer.scale, winsImg.height * ScreenDrawer.scale), this.winsImg);
				// myPts is drawn as a label, and the first, second and third place counts as image
				// digits through drawNumberString. Large screens use numImg, with the scale
				// applied to the column offsets but not to the 30 / 20 px nudges. Small screens
				// use numImgsmall1 with every offset scaled. The counts are turned into strings by
				// concatenating string.Empty.
				if (ScreenDrawer.w > 500)
				{
					GUI.Label(new Rect(rightX + 220f * ScreenDrawer.scale - 30f * ScreenDrawer.scale, offsetY + 66f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), Game.myPts + string.Empty);
					ScreenDrawer.drawNumberString(this.numImg, (int)(rightX + 40f * ScreenDrawer.scale + 30f), (int)(offsetY + 266f * ScreenDrawer.scale), Game.firstPlaces + string.Empty, -2);
					ScreenDrawer.drawNumberString(this.numImg, (int)(rightX + 160f * ScreenDrawer.scale + 20f), (int)(offsetY + 266f * ScreenDrawer.scale), Game.secondPlaces + string.Empty, -2);
					ScreenDrawer.drawNumberString(this.numImg, (int)(rightX + 280f * ScreenDrawer.scale + 20f), (int)(offsetY + 266f * ScreenDrawer.scale), Game.thirdPlaces + string.Empty, -2);
				}
				else
				{
					GUI.Label(new Rect(rightX + 220f * ScreenDrawer.scale - 40f * ScreenDrawer.scale, offsetY + 66f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), Game.myPts + string.Empty);
					ScreenDrawer.drawNumberString(this.numImgsmall1, (int)(rightX + 50f * ScreenDrawer.scale + 20f * ScreenDrawer.scale), (int)(offsetY + 266f * ScreenDrawer.scale), Game.firstPlaces + string.Empty, -2);
					ScreenDrawer.drawNumberString(this.numImgsmall1, (int)(rightX + 170f * ScreenDrawer.scale + 20f * ScreenDrawer.scale), (int)(offsetY + 266f * ScreenDrawer.scale), Game.secondPlaces + string.Empty, -2);
					ScreenDrawer.drawNumberString(this.numImgsmall1, (int)(rightX + 290f * ScreenDrawer.scale + 20f * ScreenDrawer.scale), (int)(offsetY + 266f * ScreenDrawer.scale), Game.thirdPlaces + string.Empty, -2);
				}
				// While Game.myFood is under 50, Game.H_FOOD_TIMEDEF is drawn with image digits in
				// the food row. It uses numImg2 on large screens and numImgsmall2 on small ones.
				if (Game.myFood < 50)
				{
					if (ScreenDrawer.w > 500)
					{
						ScreenDrawer.drawNumberString(this.numImg2, (int)(rightX + 300f * ScreenDrawer.scale), (int)(offsetY + 431f * ScreenDrawer.scale), Game.H_FOOD_TIMEDEF + string.Empty, -2);
					}
					else
					{
						ScreenDrawer.drawNumberString(this.numImgsmall2, (int)(rightX + 300f * ScreenDrawer.scale), (int)(offsetY + 431f * ScreenDrawer.scale), Game.H_FOOD_TIMEDEF + string.Empty, -2);
					}
				}
				// Three rows of captions, txts[20] to txts[22], sit 70 scaled px apart at 352, 422
				// and 492. Their icons and values below are aligned to the same spacing.
				GUI.Label(new Rect(rightX + 20f * ScreenDrawer.scale, offsetY + 352f * ScreenDrawer.scale, 100f * ScreenDrawer.scale, 36f), MainScene.txts[20]);
				GUI.Label(new Rect(rightX + 20f * ScreenDrawer.scale, offsetY + 422f * ScreenDrawer.scale, 100f * ScreenDrawer.scale, 36f), MainScene.txts[21]);
				GUI.Label(new Rect(rightX + 20f * ScreenDrawer.scale, offsetY + 492f * ScreenDrawer.scale, 100f * ScreenDrawer.scale, 36f), MainScene.txts[22]);
				// The money, food and bianzi icons use drawImage on large screens and drawImage1
				// on small ones, at the same scaled positions.
				if (ScreenDrawer.w > 500)
				{
					ScreenDrawer.drawImage(this.dollerImg, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 346f * ScreenDrawer.scale));
					ScreenDrawer.drawImage(this.foodImg, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 416f * ScreenDrawer.scale));
					ScreenDrawer.drawImage(this.bianzi, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 486f * ScreenDrawer.scale));
				}
				else
				{
					ScreenDrawer.drawImage1(this.dollerImg, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 346f * ScreenDrawer.scale));
					ScreenDrawer.drawImage1(this.foodImg, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 416f * ScreenDrawer.scale));
					ScreenDrawer.drawImage1(this.bianzi, (int)(rightX + 110f * ScreenDrawer.scale), (int)(offsetY + 486f * ScreenDrawer.scale));
				}
				// The values shown are Game.myMoney, Game.myFood and the current horse's horsetame
				// against horsetame_max, written as "current/max".
				GUI.Label(new Rect(rightX + 170f * ScreenDrawer.scale, offsetY + 357f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), Game.myMoney + string.Empty);
				GUI.Label(new Rect(rightX + 170f * ScreenDrawer.scale, offsetY + 427f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), Game.myFood + string.Empty);
				GUI.Label(new Rect(rightX + 170f * ScreenDrawer.scale, offsetY + 492f * ScreenDrawer.scale, 180f * ScreenDrawer.scale, 36f), Game.horsetame[MainScene.nowHorseId] + "/" + Game.horsetame_max[MainScene.nowHorseId]);
				// The three add images on the right panel are hidden while a popup is open.
				if (!MainScene.showWindow)
				{
					GUI.DrawTexture(new Rect(rightX + 350f * ScreenDrawer.scale, offsetY + 352f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
					GUI.DrawTexture(new Rect(rightX + 350f * ScreenDrawer.scale, offsetY + 422f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
					GUI.DrawTexture(new Rect(rightX + 350f * ScreenDrawer.scale, offsetY + 492f * ScreenDrawer.scale, addImg.width * ScreenDrawer.scale, addImg.height * ScreenDrawer.scale), this.addImg);
				}
				// dispOffY is removed again, so the bottom buttons and the gift follow only the
				// slide offset.
				offsetY -= MainScene.dispOffY;
				if (!MainScene.showWindow)
				{
					// Back starts the slide-out toward the main screen: SA_OUT with stateGo 0. It
					// also clears showpress and sets presstimes to 200, and calls
					// MainCamvas.ShowModel with the current horse and false.
					if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale + offsetY, 200f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
					{
						this.buttonAudio();
						MainScene.showpress = false;
						MainScene.presstimes = 200;
						MainScene.stateAction = SA_OUT;
						MainScene.stateGo = 0;
						MainCamvas.ShowModel(MainScene.nowHorseId, false);
					}
				}
				// Screens with ScreenDrawer.w of 800 or more move the start button 17 px right.
				int startShift = 0;
				if (ScreenDrawer.w >= 800)
				{
					startShift = 17;
				}
				if (!MainScene.showWindow)
				{
					// The start button needs the current horse to be owned. If Game.buyHorse is 0
					// or less, it opens the same purchase popup as the buy button (ids 1 to 7 → 7,
					// 8, 15, 20, 21, 26, 27), and id 0 again opens nothing.
					if (GUI.Button(new Rect(startShift + (float)Screen.width - 240f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale + offsetY, 200f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[24]))
					{
						this.buttonAudio();
						MainScene.showpress = false;
						MainScene.presstimes = 200;
						if (Game.buyHorse[MainScene.nowHorseId] <= 0)
						{
							if (MainScene.nowHorseId == 1)
							{
								MainScene.openWindow(7, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 2)
							{
								MainScene.openWindow(8, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 3)
							{
								MainScene.openWindow(15, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 4)
							{
								MainScene.openWindow(20, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 5)
							{
								MainScene.openWindow(21, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 6)
							{
								MainScene.openWindow(26, WM_DECLARE);
							}
							if (MainScene.nowHorseId == 7)
							{
								MainScene.openWindow(27, WM_DECLARE);
							}
						}
						else
						{
							// For an owned horse the slide-out begins, and Game.starslevel picks
							// the map. Level 0 sets stateGo 1 (ST_STAGE), level 1 sets stateGo 4
							// (ST_STAGEPDL). Any other level leaves stateGo at its last value, so
							// the slide-out ends wherever that value leads, or continues if no
							// transition matches it.
							MainCamvas.ShowModel(MainScene.nowHorseId, false);
							MainScene.stateAction = SA_OUT;
							if (Game.starslevel == 0)
							{
								MainScene.stateAction = SA_OUT;
								MainScene.stateGo = 1;
							}
							else
							{
								if (Game.starslevel == 1)
								{
									MainScene.stateAction = SA_OUT;
									MainScene.stateGo = 4;
								}
							}
						}
					}
				}
				// The gift is drawn only when no popup is open, the stored "giftbuy" value is 0,
				// and isReg is 1. Drawgift receives the slide offset so it moves with the screen.
				if (!MainScene.showWindow && PlayerPrefs.GetInt("giftbuy") == 0 && MainScene.isReg == 1)
				{
					this.Drawgift(offsetY);
				}
				// A one-time reward. Once "isdafened" is stored as 1 and "getreword" is still 0,
				// it opens popup 70, adds 5000 money and 100 food, and saves both. Then it stores
				// "getreword" as 1, so later calls skip it. The same block appears in all three
				// non-main screens, so the reward is paid on whichever of them draws first.
				int rated = PlayerPrefs.GetInt("isdafened");
				if (rated == 1)
				{
					int rewarded = PlayerPrefs.GetInt("getreword");
					if (rewarded == 0)
					{
						MainScene.openWindow(70, WM_BACK);
						Game.myMoney += 5000;
						Game.myFood += 100;
						PlayerPrefs.SetInt("myMoney", Game.myMoney);
						PlayerPrefs.SetInt("myFood", Game.myFood);
						PlayerPrefs.SetInt("getreword", 1);
						MainScene.showHit("GET 5000 Gold & 100 Food!");
					}
				}
			}
			else
			{
				if (currentState == ST_STAGE)
				{
					// The stage map is loaded lazily. The horse and pdl screens unload their own
					// assets while this one slides in.
					if (this.mapImg == null)
					{
						this.mapImg = (Texture2D)Resources.Load("GUI/stagemap", typeof(Texture2D));
					}
					// mapX centres the map texture horizontally. For example, ScreenDrawer.w 1280,
					// mapImg 1000 px wide and scale 1 give mapX = 140. The map is then drawn 55
					// scaled px left of that and at 0.95 size.
					float mapX = (float)(ScreenDrawer.w - this.mapImg.width * ScreenDrawer.scale) / 2f;
					int mapOffsetY = 0;
					if (MainScene.presstimes > 0)
					{
						MainScene.presstimes--;
						if (MainScene.presstimes == 0)
						{
							MainScene.showpress = true;
						}
					}
					else
					{
						MainScene.showpress = true;
					}
					// Slide-in for the map. stageTimes rises by 10 × speed per call and is clamped
					// at 0. The horse and pdl stages are unloaded on every call while it lasts.
					if (MainScene.stateAction == SA_IN)
					{
						MainScene.stageTimes = (int)(stageTimes + 10f * ScreenDrawer.speed);
						if (MainScene.stageTimes > 0)
						{
							MainScene.stageTimes = 0;
						}
						this.horsestageunload();
						this.pdlstageunload();
					}
					// Slide-out ends when stageTimes reaches the unscaled MAIN_INIT_Y. stateGo 0
					// returns to the horse screen and 1 goes to the pdl map. stageTimes is reset
					// to MAIN_INIT_Y in every case, so any other stateGo value leaves this screen
					// in SA_OUT and repeats the reset on each call.
					if (MainScene.stateAction == SA_OUT)
					{
						MainScene.stageTimes = (int)(stageTimes - 10f * ScreenDrawer.speed);
						if (MainScene.stageTimes <= MainScene.MAIN_INIT_Y)
						{
							if (MainScene.stateGo == 0)
							{
								MainScene.mainTimes = MainScene.MAIN_INIT_Y;
								MainScene.state = ST_HORSE;
								MainScene.stateAction = SA_IN;
								this.horsestageload();
							}
							else
							{
								if (MainScene.stateGo == 1)
								{
									MainScene.mainTimes = MainScene.MAIN_INIT_Y;
									MainScene.state = ST_STAGEPDL;
									MainScene.stateAction = SA_IN;
									this.pdlstageload();
								}
							}
							MainScene.stageTimes = MainScene.MAIN_INIT_Y;
						}
					}
					if (this.mainBgImg == null)
					{
						this.mainBgImg = (Texture2D)Resources.Load("GUI/mbg", typeof(Texture2D));
					}
					if (ScreenDrawer.w > 500)
					{
						GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.mainBgImg);
						GUI.DrawTexture(new Rect(0f, -20f, titleImg.width, titleImg.height), this.titleImg);
					}
					else
					{
						GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), this.mainBgImg);
						ScreenDrawer.drawImage1(this.titleImg, 0, (int)(-20f * ScreenDrawer.scale));
					}
					// Map content is drawn at −mapOffsetY, the opposite sign from the horse
					// screen. While stageTimes is negative, the map, the info panel and the bottom
					// bar are pushed down by that many pixels and rise into place as it climbs to
					// 0. For example, stageTimes −300 draws everything 300 px lower.
					mapOffsetY = MainScene.stageTimes;
					GUI.DrawTexture(new Rect(mapX - 55f * ScreenDrawer.scale, -(float)mapOffsetY + 30f * ScreenDrawer.scale, mapImg.width * ScreenDrawer.scale * 0.95f, mapImg.height * ScreenDrawer.scale * 0.95f), this.mapImg);
					GUI.DrawTexture(new Rect(ScreenDrawer.w - 240f * ScreenDrawer.scale, -(float)mapOffsetY + 130f * ScreenDrawer.scale, stageInfoImg.width * ScreenDrawer.scale, stageInfoImg.height * ScreenDrawer.scale), this.stageInfoImg);
					// The info panel shows data for the selected stage from the Game arrays
					// indexed by stageSelect: name, hStageM with txts[171], hStageF plus
					// nowHorseId with txts[170], and hStageD and hStageG each followed by
					// txts[203]. stageSelect must therefore stay within those arrays' bounds.
					GUI.Label(new Rect(ScreenDrawer.w - 280f * ScreenDrawer.scale, -(float)mapOffsetY + 184f * ScreenDrawer.scale + 0f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.mapname[MainScene.stageSelect]);
					GUI.Label(new Rect(ScreenDrawer.w - 270f * ScreenDrawer.scale, -(float)mapOffsetY + 184f * ScreenDrawer.scale + 102f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageM[MainScene.stageSelect] + MainScene.txts[171] + "/" + (Game.hStageF[MainScene.stageSelect] + MainScene.nowHorseId) + MainScene.txts[170]);
					GUI.Label(new Rect(ScreenDrawer.w - 260f * ScreenDrawer.scale, -(float)mapOffsetY + 184f * ScreenDrawer.scale + 204f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageD[MainScene.stageSelect] + MainScene.txts[203]);
					GUI.Label(new Rect(ScreenDrawer.w - 260f * ScreenDrawer.scale, -(float)mapOffsetY + 184f * ScreenDrawer.scale + 306f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageG[MainScene.stageSelect] + MainScene.txts[203]);
					// Drawlight runs only while Game.openStage is 15 or less (openStage − 1 ≤ 14).
					// The pdl map uses the opposite test.
					if (Game.openStage - 1 <= 14)
					{
						this.Drawlight((int)mapX, mapOffsetY);
					}
					// The flag is placed from the selected stage's mapx and mapy, multiplied by
					// scale and 0.95 like the map itself, so those arrays hold positions in the
					// map texture's own pixels. The −3 and −40 scaled offsets lift it to stand
					// above the point.
					GUI.DrawTexture(new Rect(mapX - 48f * ScreenDrawer.scale + Game.mapx[MainScene.stageSelect] * ScreenDrawer.scale * 0.95f - 3f * ScreenDrawer.scale, -(float)mapOffsetY + 30f * ScreenDrawer.scale + Game.mapy[MainScene.stageSelect] * ScreenDrawer.scale * 0.95f - 40f * ScreenDrawer.scale, flagImg.width * ScreenDrawer.scale, flagImg.height * ScreenDrawer.scale), this.flagImg);
					GUI.DrawTexture(new Rect(719f * ScreenDrawer.scale, -(float)mapOffsetY + 184f * ScreenDrawer.scale + 0f * ScreenDrawer.scale, trackline.width * ScreenDrawer.scale, trackline.height * ScreenDrawer.scale), this.trackline);
					GUI.DrawTexture(new Rect(718f * ScreenDrawer.scale, -(float)mapOffsetY + 131f * ScreenDrawer.scale + 0f * ScreenDrawer.scale, star2.width * ScreenDrawer.scale, star2.height * ScreenDrawer.scale), this.star2);
					// While isShowReg is set, the registration window (id 1, drawn by doREG) is
					// shown with text from txts[227] to txts[232]. A GUI.Box covers the whole
					// screen. The method then returns, so the rest of this screen, the shared
					// popup pass, drawHit and the isIndi overlay are all skipped on these calls.
					if (this.isShowReg)
					{
						string text = this.GetStr(new string[]
						{
							MainScene.txts[227],
							"\n",
							"\n",
							"\n",
							MainScene.txts[228],
							"\n",
							MainScene.txts[229],
							"\n",
							MainScene.txts[230],
							"\n",
							MainScene.txts[231],
							"\n",
							MainScene.txts[232]
						});
						GUI.Window(1, new Rect((ScreenDrawer.w - 500f * ScreenDrawer.scale) * 0.5f, (ScreenDrawer.h - 600f * ScreenDrawer.scale) * 0.5f, 500f * ScreenDrawer.scale, 600f * ScreenDrawer.scale), new GUI.WindowFunction(this.doREG), text);
						GUI.Box(new Rect(-50f, -50f, ScreenDrawer.w + 100, ScreenDrawer.h + 100), string.Empty);
						return;
					}
					// Back starts the slide-out to the horse screen (stateGo 0) with the same
					// presstimes lockout. MainCamvas.ShowModel is called with true here, while the
					// horse screen's buttons pass false.
					if (!MainScene.showWindow)
					{
						if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale - mapOffsetY, 220f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
						{
							MainCamvas.ShowModel(MainScene.nowHorseId, true);
							this.buttonAudio();
							MainScene.showpress = false;
							MainScene.presstimes = 200;
							MainScene.stateAction = SA_OUT;
							MainScene.stateGo = 0;
						}
					}
					// barX centres a 400 scaled px bar at the bottom. Money sits 50 scaled px left
					// of it and food 235 scaled px in. Every element subtracts mapOffsetY, so the
					// bar slides with the map.
					float barX = (ScreenDrawer.w - 400f * ScreenDrawer.scale) / 2f;
					if (Game.myFood < 50)
					{
						if (ScreenDrawer.w > 500)
						{
							ScreenDrawer.drawNumberString(this.numImg2, (int)(barX + 420f * ScreenDrawer.scale - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 50f * ScreenDrawer.scale - mapOffsetY), Game.H_FOOD_TIMEDEF + string.Empty, -2);
						}
						else
						{
							ScreenDrawer.drawNumberString(this.numImgsmall2, (int)(barX + 420f * ScreenDrawer.scale - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 50f * ScreenDrawer.scale - mapOffsetY), Game.H_FOOD_TIMEDEF + string.Empty, -2);
						}
					}
					if (ScreenDrawer.w > 500)
					{
						ScreenDrawer.drawImage(this.dollerImg, (int)(barX - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						ScreenDrawer.drawImage(this.addImg, (int)(barX + 150f * ScreenDrawer.scale - 10f), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						GUI.Label(new Rect(barX - 10f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - mapOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myMoney + string.Empty);
						ScreenDrawer.drawImage(this.foodImg, (int)(barX + 235f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						ScreenDrawer.drawImage(this.addImg, (int)(barX + 410f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						GUI.Label(new Rect(barX + 270f * ScreenDrawer.scale - 20f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - mapOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myFood + string.Empty);
					}
					else
					{
						ScreenDrawer.drawImage1(this.dollerImg, (int)(barX - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						ScreenDrawer.drawImage1(this.addImg, (int)(barX + 185f * ScreenDrawer.scale - 10f), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						GUI.Label(new Rect(barX - 10f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - mapOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myMoney + string.Empty);
						ScreenDrawer.drawImage1(this.foodImg, (int)(barX + 235f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						ScreenDrawer.drawImage1(this.addImg, (int)(barX + 410f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - mapOffsetY));
						GUI.Label(new Rect(barX + 270f * ScreenDrawer.scale - 20f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - mapOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myFood + string.Empty);
					}
					if (!MainScene.showWindow)
					{
						// The start-race button first looks up scene objects by name and sends
						// them messages. GameObject.Find returns null when no object has that
						// name, so the named objects must exist for this handler to get past these
						// lines.
						if (GUI.Button(new Rect(Screen.width - 240f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale - mapOffsetY, 220f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[107]))
						{
							GameObject admob = GameObject.Find("Admob");
							admob.SendMessage("HideBanner");
							admob.SendMessage("ShowInterstitial");
							GameObject analytics = GameObject.Find("FacebookAnalytics");
							analytics.SendMessage("LogStartPlayGame");
							GameObject interstitialHost = GameObject.Find("Admob");
							interstitialHost.SendMessage("ShowInterstitial");
							// Stages past index 2 need isReg to be 1. Without it, the press only
							// sets isShowReg and returns before the click sound and the countdown,
							// so the next call shows the registration window instead.
							if (MainScene.isReg != 1 && MainScene.stageSelect > 2)
							{
								UnityEngine.Debug.Log("----REG show----");
								this.isShowReg = true;
								return;
							}
							this.buttonAudio();
							// Setting startTimes to 500 starts a countdown that shows txts[162].
							// The decrement later in this same call brings it to 499, the next
							// call brings it to 498, and the call after that runs the food and
							// money check. Between the press and the check, at least one more call
							// draws the label.
							MainScene.startTimes = 500;
						}
					}
					if (MainScene.startTimes > 0)
					{
						// The same registration gate returns here before the label, the check and
						// the decrement. The rest of the screen, the popup pass and the overlays
						// are not drawn on those calls.
						if (MainScene.isReg != 1 && MainScene.stageSelect > 2)
						{
							return;
						}
						GUI.Label(new Rect((ScreenDrawer.w - 200f * ScreenDrawer.scale) / 2f, ScreenDrawer.h / 4 * 3 + (ScreenDrawer.h - 640f * ScreenDrawer.scale) / 3f, 200f * ScreenDrawer.scale, 38f), MainScene.txts[162]);
						// The check runs once, when the countdown passes 498.
						// Game.checkFoodAndMoney gets the stage number counted from 1 (stageSelect
						// 0 passes 1), while mapid is indexed from 0. A positive result sets the
						// race state, calls Game.init and loads the scene from mapid. −2 opens
						// popup 18 in WM_BACK mode. −1 opens popup 4 in WM_BACKBUY mode. Both stop
						// the countdown. Any other non-positive result lets the countdown run on
						// to 0.
						if (MainScene.startTimes == 498)
						{
							int checkResult = Game.checkFoodAndMoney(MainScene.stageSelect + 1);
							if (checkResult > 0)
							{
								UnityEngine.Debug.Log("rrrrrrrrrrrrrrrrrrrrrr");
								Game.curState = Game.STATE_RACE;
								UnityEngine.Debug.Log("tttttttttttttttttttttttt");
								Game.init(MainScene.stageSelect + 1);
								UnityEngine.Debug.Log("hhhhhhhhhhhhhhhhhhhhhhhhhhh");
								Application.LoadLevel(Game.mapid[MainScene.stageSelect]);
								UnityEngine.Debug.Log("jjjjjjjjjjjjjjjjjjjjjjjjjjjjj");
							}
							else
							{
								if (checkResult == -2)
								{
									MainScene.openWindow(18, WM_BACK);
									MainScene.startTimes = 0;
								}
								else
								{
									if (checkResult == -1)
									{
										MainScene.openWindow(4, WM_BACKBUY);
										MainScene.startTimes = 0;
									}
								}
							}
						}
						// After a failed check the value was set to 0 and this decrement leaves
						// −1. The "> 0" test still treats −1 as idle, so no further checks run
						// until the button is pressed again.
						MainScene.startTimes--;
					}
					// The skin is applied again before the shared popup pass.
					if (ScreenDrawer.w < 500)
					{
						GUI.skin.button.fontSize = 16;
						GUI.skin = this.hosre_skin1;
						this.hosre_skin1.button.fontSize = 16;
						this.hosre_skin1.label.fontSize = 16;
						this.hosre_skin1.window.fontSize = 16;
						Vector2 contentOffset = this.hosre_skin1.window.contentOffset;
						contentOffset.y = 16f;
						this.hosre_skin1.window.contentOffset = contentOffset;
					}
					else
					{
						GUI.skin.button.fontSize = 32;
						GUI.skin = this.horse_skin;
						this.horse_skin.button.fontSize = 32;
						this.horse_skin.label.fontSize = 36;
						this.horse_skin.window.fontSize = 32;
						Vector2 contentOffset = this.horse_skin.window.contentOffset;
						contentOffset.y = 32f;
						this.horse_skin.window.contentOffset = contentOffset;
					}
					// Once Game.openStage passes 3 without a stored rating, "isdafenedtime" is set
					// to 1, and only if it was still 0. The reward block after it works like the
					// one on the horse screen.
					int rated = PlayerPrefs.GetInt("isdafened");
					if (rated == 0 && Game.openStage > 3)
					{
						int ratedTime = PlayerPrefs.GetInt("isdafenedtime");
						if (ratedTime == 0)
						{
							PlayerPrefs.SetInt("isdafenedtime", 1);
						}
					}
					if (rated == 1)
					{
						int rewarded = PlayerPrefs.GetInt("getreword");
						if (rewarded == 0)
						{
							MainScene.openWindow(70, WM_BACK);
							Game.myMoney += 5000;
							Game.myFood += 100;
							PlayerPrefs.SetInt("myMoney", Game.myMoney);
							PlayerPrefs.SetInt("myFood", Game.myFood);
							PlayerPrefs.SetInt("getreword", 1);
							MainScene.showHit("GET 5000 Gold & 100 Food!");
						}
					}
				}
				else
				{
					if (currentState == ST_STAGEPDL)
					{
						// The pdl map mirrors the stage map: the same lazy load, the same slide,
						// bar and countdown. The differences are the texture, which stages are
						// unloaded, where stateGo leads, and the dots drawn for stages.
						if (this.pdl == null)
						{
							this.pdl = (Texture2D)Resources.Load("GUI/pdl", typeof(Texture2D));
						}
						float pdlX = (float)(ScreenDrawer.w - this.pdl.width * ScreenDrawer.scale) / 2f;
						int pdlOffsetY = 0;
						if (MainScene.presstimes > 0)
						{
							MainScene.presstimes--;
							if (MainScene.presstimes == 0)
							{
								MainScene.showpress = true;
							}
						}
						else
						{
							MainScene.showpress = true;
						}
						if (MainScene.stateAction == SA_IN)
						{
							MainScene.stageTimes = (int)(stageTimes + 10f * ScreenDrawer.speed);
							if (MainScene.stageTimes > 0)
							{
								MainScene.stageTimes = 0;
							}
							this.horsestageunload();
							this.earthstageunload();
						}
						// Slide-out from the pdl map. stateGo 0 returns to the horse screen and 1
						// switches to ST_STAGE. As on the stage map, stageTimes is reset for any
						// value once the threshold is reached.
						if (MainScene.stateAction == SA_OUT)
						{
							MainScene.stageTimes = (int)(stageTimes - 10f * ScreenDrawer.speed);
							if (MainScene.stageTimes <= MainScene.MAIN_INIT_Y)
							{
								if (MainScene.stateGo == 0)
								{
									MainScene.mainTimes = MainScene.MAIN_INIT_Y;
									MainScene.stateAction = SA_IN;
									MainScene.state = ST_HORSE;
									this.horsestageload();
								}
								else
								{
									if (MainScene.stateGo == 1)
									{
										MainScene.mainTimes = MainScene.MAIN_INIT_Y;
										MainScene.stateAction = SA_IN;
										MainScene.state = ST_STAGE;
										this.earthstageload();
									}
								}
								MainScene.stageTimes = MainScene.MAIN_INIT_Y;
							}
						}
						if (this.mainBgImg == null)
						{
							this.mainBgImg = (Texture2D)Resources.Load("GUI/mbg", typeof(Texture2D));
						}
						if (ScreenDrawer.w > 500)
						{
							GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.mainBgImg);
							GUI.DrawTexture(new Rect(0f, -20f, titleImg.width, titleImg.height), this.titleImg);
						}
						else
						{
							GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), this.mainBgImg);
							ScreenDrawer.drawImage1(this.titleImg, 0, (int)(-20f * ScreenDrawer.scale));
						}
						pdlOffsetY = MainScene.stageTimes;
						GUI.DrawTexture(new Rect(pdlX - 55f * ScreenDrawer.scale, -(float)pdlOffsetY + 30f * ScreenDrawer.scale, pdl.width * ScreenDrawer.scale * 0.95f, pdl.height * ScreenDrawer.scale * 0.95f), this.pdl);
						GUI.DrawTexture(new Rect(ScreenDrawer.w - 240f * ScreenDrawer.scale, -(float)pdlOffsetY + 130f * ScreenDrawer.scale, stageInfoImg.width * ScreenDrawer.scale, stageInfoImg.height * ScreenDrawer.scale), this.stageInfoImg);
						GUI.Label(new Rect(ScreenDrawer.w - 280f * ScreenDrawer.scale, -(float)pdlOffsetY + 184f * ScreenDrawer.scale + 0f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.mapname[MainScene.stageSelect]);
						GUI.Label(new Rect(ScreenDrawer.w - 270f * ScreenDrawer.scale, -(float)pdlOffsetY + 184f * ScreenDrawer.scale + 102f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageM[MainScene.stageSelect] + MainScene.txts[171] + "/" + (Game.hStageF[MainScene.stageSelect] + MainScene.nowHorseId) + MainScene.txts[170]);
						GUI.Label(new Rect(ScreenDrawer.w - 260f * ScreenDrawer.scale, -(float)pdlOffsetY + 184f * ScreenDrawer.scale + 204f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageD[MainScene.stageSelect] + MainScene.txts[203]);
						GUI.Label(new Rect(ScreenDrawer.w - 260f * ScreenDrawer.scale, -(float)pdlOffsetY + 184f * ScreenDrawer.scale + 306f * ScreenDrawer.scale, 300f * ScreenDrawer.scale, 36f), Game.hStageG[MainScene.stageSelect] + MainScene.txts[203]);
						// firstPoint is where the pointImg dots begin. With openStage at 16 or
						// more it starts at openStage; otherwise it starts at 15. For example,
						// openStage 18 draws dots for stages 18 up to H_STAGE_MAX − 1, and
						// openStage 10 draws them from 15 up.
						int firstPoint = 0;
						if (Game.openStage - 1 > 14)
						{
							firstPoint = Game.openStage;
						}
						else
						{
							firstPoint = 15;
						}
						for (int pointIndex = firstPoint; pointIndex < Game.H_STAGE_MAX; pointIndex++)
						{
							GUI.DrawTexture(new Rect(pdlX - 55f * ScreenDrawer.scale + Game.mapx[pointIndex] * ScreenDrawer.scale * 0.95f - 3f * ScreenDrawer.scale, -(float)pdlOffsetY + 30f * ScreenDrawer.scale + Game.mapy[pointIndex] * ScreenDrawer.scale * 0.95f - 3f * ScreenDrawer.scale, pointImg.width * ScreenDrawer.scale, pointImg.height * ScreenDrawer.scale), this.pointImg);
						}
						// Above openStage 15, Drawlight runs as on the other map. Otherwise only
						// the stages passed as 16 and 17 are lit through Drawlight1.
						if (Game.openStage - 1 > 14)
						{
							this.Drawlight((int)pdlX, pdlOffsetY);
						}
						else
						{
							this.Drawlight1((int)pdlX, pdlOffsetY, 16);
							this.Drawlight1((int)pdlX, pdlOffsetY, 17);
						}
						GUI.DrawTexture(new Rect(pdlX - 48f * ScreenDrawer.scale + Game.mapx[MainScene.stageSelect] * ScreenDrawer.scale * 0.95f - 3f * ScreenDrawer.scale, -(float)pdlOffsetY + 30f * ScreenDrawer.scale + Game.mapy[MainScene.stageSelect] * ScreenDrawer.scale * 0.95f - 40f * ScreenDrawer.scale, flagImg.width * ScreenDrawer.scale, flagImg.height * ScreenDrawer.scale), this.flagImg);
						// star1 sits at a fixed spot near the lower left, 460 scaled px below the
						// top, and moves with the slide offset.
						GUI.DrawTexture(new Rect(80f * ScreenDrawer.scale, -(float)pdlOffsetY + 154f * ScreenDrawer.scale + 306f * ScreenDrawer.scale, star1.width * ScreenDrawer.scale, star1.height * ScreenDrawer.scale), this.star1);
						if (!MainScene.showWindow)
						{
							// Back button for the pdl map: the same slide-out to the horse screen
							// (stateGo 0), the same lockout, and ShowModel with true. The
							// Debug.Log calls in between only write to the log.
							if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale - pdlOffsetY, 220f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
							{
								UnityEngine.Debug.Log("111111111111111111");
								MainCamvas.ShowModel(MainScene.nowHorseId, true);
								this.buttonAudio();
								UnityEngine.Debug.Log("222222222222222222222222222");
								MainScene.showpress = false;
								UnityEngine.Debug.Log("3333333333333333333333333");
								MainScene.presstimes = 200;
								UnityEngine.Debug.Log("444444444444444444444444");
								MainScene.stateAction = SA_OUT;
								UnityEngine.Debug.Log("555555555555555555555555555");
								MainScene.stateGo = 0;
								UnityEngine.Debug.Log("6666666666666666666666666666666");
							}
						}
						float pdlBarX = (ScreenDrawer.w - 400f * ScreenDrawer.scale) / 2f;
						if (Game.myFood < 50)
						{
							if (ScreenDrawer.w > 500)
							{
								ScreenDrawer.drawNumberString(this.numImg2, (int)(pdlBarX + 420f * ScreenDrawer.scale - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 50f * ScreenDrawer.scale - pdlOffsetY), Game.H_FOOD_TIMEDEF + string.Empty, -2);
							}
							else
							{
								ScreenDrawer.drawNumberString(this.numImgsmall2, (int)(pdlBarX + 420f * ScreenDrawer.scale - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 50f * ScreenDrawer.scale - pdlOffsetY), Game.H_FOOD_TIMEDEF + string.Empty, -2);
							}
						}
						if (ScreenDrawer.w > 500)
						{
							ScreenDrawer.drawImage(this.dollerImg, (int)(pdlBarX - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							ScreenDrawer.drawImage(this.addImg, (int)(pdlBarX + 185f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							GUI.Label(new Rect(pdlBarX - 10f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - pdlOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myMoney + string.Empty);
							ScreenDrawer.drawImage(this.foodImg, (int)(pdlBarX + 235f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							ScreenDrawer.drawImage(this.addImg, (int)(pdlBarX + 410f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							GUI.Label(new Rect(pdlBarX + 270f * ScreenDrawer.scale - 20f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - pdlOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myFood + string.Empty);
						}
						else
						{
							ScreenDrawer.drawImage1(this.dollerImg, (int)(pdlBarX - 50f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							ScreenDrawer.drawImage1(this.addImg, (int)(pdlBarX + 185f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							GUI.Label(new Rect(pdlBarX - 10f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - pdlOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myMoney + string.Empty);
							ScreenDrawer.drawImage1(this.foodImg, (int)(pdlBarX + 235f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							ScreenDrawer.drawImage1(this.addImg, (int)(pdlBarX + 410f * ScreenDrawer.scale), (int)(ScreenDrawer.h - 63f * ScreenDrawer.scale - pdlOffsetY));
							GUI.Label(new Rect(pdlBarX + 270f * ScreenDrawer.scale - 20f * ScreenDrawer.scale, ScreenDrawer.h - 55f * ScreenDrawer.scale - pdlOffsetY, 180f * ScreenDrawer.scale, 36f), Game.myFood + string.Empty);
						}
						if (!MainScene.showWindow)
						{
							// The start button here has no registration gate. It plays the click
							// sound and starts the same 500-call countdown, so the check at 498
							// runs for any selected stage.
							if (GUI.Button(new Rect(Screen.width - 240f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale - pdlOffsetY, 220f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[107]))
							{
								this.buttonAudio();
								MainScene.startTimes = 500;
							}
						}
						// The same countdown as the stage map: the label while positive, one check
						// at 498 with the same three outcomes, and −1 left behind after a failure.
						if (MainScene.startTimes > 0)
						{
							GUI.Label(new Rect((ScreenDrawer.w - 200f * ScreenDrawer.scale) / 2f, ScreenDrawer.h / 4 * 3 + (ScreenDrawer.h - 640f * ScreenDrawer.scale) / 3f, 200f * ScreenDrawer.scale, 38f), MainScene.txts[162]);
							if (MainScene.startTimes == 498)
							{
								int pdlCheckResult = Game.checkFoodAndMoney(MainScene.stageSelect + 1);
								if (pdlCheckResult > 0)
								{
									UnityEngine.Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaaaa");
									Game.curState = Game.STATE_RACE;
									UnityEngine.Debug.Log("bbbbbbbbbbbbbbbbbbbbbbbbb");
									Game.init(MainScene.stageSelect + 1);
									UnityEngine.Debug.Log("cccccccccccccccccccccccccccccccccccc");
									Application.LoadLevel(Game.mapid[MainScene.stageSelect]);
									UnityEngine.Debug.Log("dddddddddddddddddddddddddddddddddddddddd");
								}
								else
								{
									if (pdlCheckResult == -2)
									{
										MainScene.openWindow(18, WM_BACK);
										MainScene.startTimes = 0;
									}
									else
									{
										if (pdlCheckResult == -1)
										{
											MainScene.openWindow(4, WM_BACKBUY);
											MainScene.startTimes = 0;
										}
									}
								}
							}
							MainScene.startTimes--;
						}
						if (ScreenDrawer.w < 500)
						{
							GUI.skin.button.fontSize = 16;
							GUI.skin = this.hosre_skin1;
							this.hosre_skin1.button.fontSize = 16;
							this.hosre_skin1.label.fontSize = 16;
							this.hosre_skin1.window.fontSize = 16;
							Vector2 contentOffset = this.hosre_skin1.window.contentOffset;
							contentOffset.y = 16f;
							this.hosre_skin1.window.contentOffset = contentOffset;
						}
						else
						{
							GUI.skin.button.fontSize = 32;
							GUI.skin = this.horse_skin;
							this.horse_skin.button.fontSize = 32;
							this.horse_skin.label.fontSize = 36;
							this.horse_skin.window.fontSize = 32;
							Vector2 contentOffset = this.horse_skin.window.contentOffset;
							contentOffset.y = 32f;
							this.horse_skin.window.contentOffset = contentOffset;
						}
						// The same one-time rating reward as on the other two screens.
						int rated = PlayerPrefs.GetInt("isdafened");
						if (rated == 1)
						{
							int rewarded = PlayerPrefs.GetInt("getreword");
							if (rewarded == 0)
							{
								MainScene.openWindow(70, WM_BACK);
								Game.myMoney += 5000;
								Game.myFood += 100;
								PlayerPrefs.SetInt("myMoney", Game.myMoney);
								PlayerPrefs.SetInt("myFood", Game.myFood);
								PlayerPrefs.SetInt("getreword", 1);
								MainScene.showHit("GET 5000 Gold & 100 Food!");
							}
						}
					}
				}
			}
		}
		// The popup pass runs after the screen, so it draws on top of it. It needs both showWindow
		// and a windowId of 0 or more; a negative id skips it even while showWindow is set.
		if (MainScene.showWindow && MainScene.windowId >= 0)
		{
			// The box reaches 50 px past every edge, so it covers the whole screen behind the
			// popup. The size is set to a 500 × 550 scaled default first; individual ids may
			// change it below.
			GUI.Box(new Rect(-50f, -50f, ScreenDrawer.w + 100, ScreenDrawer.h + 100), string.Empty);
			MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
			MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
			// Popups 0 to 3 describe the four stats in the same order as the horse screen's loop.
			// If the stat has not reached its _max value, the text shows an upgrade cost of
			// (nowHorseId + 1) × 1000 (3000 for id 2) and the stat's rate. At the max it shows the
			// txts[28] lines instead. The rates are the a1rate to a4rate values computed by the
			// horse screen.
			if (MainScene.windowId == 0)
			{
				if (Game.mySpeedPower[MainScene.nowHorseId] != Game.mySpeedPower_max[MainScene.nowHorseId])
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[26],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[34],
						((MainScene.nowHorseId + 1) * 1000).ToString(),
						MainScene.txts[35],
						"\n",
						MainScene.txts[36],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[31],
						this.a1rate.ToString(),
						"%"
					});
				}
				else
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[26],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[28],
						"\n",
						MainScene.txts[29],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[31],
						"\n",
						this.a1rate.ToString(),
						"%"
					});
				}
			}
			// Speed popup, built like the SpeedPower one with its own texts and a2rate.
			if (MainScene.windowId == 1)
			{
				if (Game.mySpeed[MainScene.nowHorseId] != Game.mySpeed_max[MainScene.nowHorseId])
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[40],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[34],
						((MainScene.nowHorseId + 1) * 1000).ToString(),
						MainScene.txts[35],
						"\n",
						MainScene.txts[50],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[52],
						this.a2rate.ToString(),
						"%"
					});
				}
				else
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[40],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[28],
						"\n",
						MainScene.txts[43],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[31],
						this.a2rate.ToString(),
						"%"
					});
				}
			}
			// Recovery popup with a3rate; the same cost rule applies below the max.
			if (MainScene.windowId == 2)
			{
				if (Game.myRecovery[MainScene.nowHorseId] != Game.myRecovery_max[MainScene.nowHorseId])
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[54],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[34],
						((MainScene.nowHorseId + 1) * 1000).ToString(),
						MainScene.txts[35],
						"\n ",
						MainScene.txts[64],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[66],
						this.a3rate.ToString(),
						"%"
					});
				}
				else
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[54],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[28],
						"\n",
						MainScene.txts[57],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[31],
						this.a3rate.ToString(),
						"%"
					});
				}
			}
			// Stamina popup with a4rate. The max test compares myStamina with myStamina_max just
			// like the other stats, even though the loop measures Stamina the other way round.
			if (MainScene.windowId == 3)
			{
				if (Game.myStamina[MainScene.nowHorseId] != Game.myStamina_max[MainScene.nowHorseId])
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[68],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[34],
						((MainScene.nowHorseId + 1) * 1000).ToString(),
						MainScene.txts[35],
						"\n ",
						MainScene.txts[78],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[80],
						this.a4rate.ToString(),
						"%"
					});
				}
				else
				{
					MainScene.infostr = this.GetStr(new string[]
					{
						MainScene.txts[68],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[28],
						"\n",
						MainScene.txts[71],
						"\n",
						"-------------------",
						"\n",
						MainScene.txts[31],
						this.a4rate.ToString(),
						"%"
					});
				}
			}
			// Popup 4 is the message opened when a purchase fails or the check returns −1. It uses
			// txts[82] and txts[83] and a 500 × 360 scaled box; both branches of the
			// ScreenDrawer.w test give the same height.
			if (MainScene.windowId == 4)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[82],
					"\n",
					MainScene.txts[83]
				});
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				if (ScreenDrawer.w > 480)
				{
					MainScene.windowHeight = (int)(360f * ScreenDrawer.scale);
				}
				else
				{
					MainScene.windowHeight = (int)(360f * ScreenDrawer.scale);
				}
			}
			// The 500 × 550 default size is set again for popups 0 to 3.
			if (MainScene.windowId == 0 || MainScene.windowId == 1 || MainScene.windowId == 2 || MainScene.windowId == 3)
			{
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
			}
			// Popups 5 and 6 show one text each, txts[89] and txts[88], at 230 and 360 scaled px
			// high. The WM_BACKBUY pass below switches to them from popups 10 and 11.
			if (MainScene.windowId == 5)
			{
				MainScene.infostr = MainScene.txts[89] + "\n";
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(230f * ScreenDrawer.scale);
			}
			if (MainScene.windowId == 6)
			{
				MainScene.infostr = MainScene.txts[88] + "\n";
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				if (ScreenDrawer.w > 480)
				{
					MainScene.windowHeight = (int)(360f * ScreenDrawer.scale);
				}
				else
				{
					MainScene.windowHeight = (int)(360f * ScreenDrawer.scale);
				}
			}
			// Popups 16, 9 and 10 use texts from txts only and keep the default 500 × 550 size.
			if (MainScene.windowId == 16)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[134],
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[135]
				});
			}
			if (MainScene.windowId == 9)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[130],
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[131],
					"\n ",
					MainScene.txts[132]
				});
			}
			if (MainScene.windowId == 10)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[137],
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[138],
					"\n ",
					MainScene.txts[139]
				});
			}
			// Popup 18 is the message for a −2 check result. It is 245 scaled px high below 500
			// and 230 otherwise, and shows txts[138] alone.
			if (MainScene.windowId == 18)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				if (ScreenDrawer.w < 500)
				{
					MainScene.windowHeight = (int)(245f * ScreenDrawer.scale);
				}
				else
				{
					MainScene.windowHeight = (int)(230f * ScreenDrawer.scale);
				}
				MainScene.infostr = MainScene.txts[138];
			}
			// Popups 19, 11, 60, 23, 24 and 70 use English text written here rather than entries
			// from txts.
			if (MainScene.windowId == 19)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					"Training",
					"\n",
					"-------------------",
					"\n",
					"Would you like to spend 0.99$ to fill the Tame points of this mount?"
				});
			}
			if (MainScene.windowId == 11)
			{
				MainScene.infostr = this.GetStr(new string[]
				{
					"Warning",
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[82],
					"\n",
					"gold,Please buy some first!"
				});
			}
			// Popup 12 is the only 550 × 550 box and lists txts[216] to txts[226], one per line.
			if (MainScene.windowId == 12)
			{
				MainScene.windowWidth = (int)(550f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[216],
					"\n",
					"\n",
					MainScene.txts[217],
					"\n",
					MainScene.txts[218],
					"\n",
					MainScene.txts[219],
					"\n",
					MainScene.txts[220],
					"\n",
					MainScene.txts[221],
					"\n",
					MainScene.txts[222],
					"\n",
					MainScene.txts[223],
					"\n",
					MainScene.txts[224],
					"\n",
					MainScene.txts[225],
					"\n",
					MainScene.txts[226]
				});
			}
			if (MainScene.windowId == 60)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					"Warning",
					"\n",
					"-------------------",
					"\n",
					"Haven't purchased the mount ",
					"\n",
					"yet, the mount is locked, ",
					"\n",
					"you can't use it!"
				});
			}
			// Popup 13 reports the food amount returned by Game.checkFoodAdd on the horse screen,
			// placed between txts[165] and txts[166].
			if (MainScene.windowId == 13)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[164],
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[165],
					MainScene.todayGetFood.ToString(),
					MainScene.txts[166]
				});
			}
			if (MainScene.windowId == 22)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[93],
					"\n",
					"-------------------",
					"\n",
					MainScene.txts[95]
				});
			}
			if (MainScene.windowId == 23)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					"Food",
					"\n",
					"-------------------",
					"\n",
					"Race mode will cost food of the horse",
					"\n",
					",click the Feed button to add 10 food for your horse"
				});
			}
			if (MainScene.windowId == 24)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[97],
					"\n",
					"-------------------",
					"\n",
					"You can play 2 demo stages on Pandora now,and the other stages will be opened if you finish all the stages on Earth."
				});
			}
			if (MainScene.windowId == 50)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					MainScene.txts[97],
					"\n",
					"-------------------",
					string.Empty,
					"\n",
					"\n",
					MainScene.txts[99]
				});
			}
			// Popup 70 thanks the player for the reward that the rating blocks above grant
			// together with it.
			if (MainScene.windowId == 70)
			{
				MainScene.windowWidth = (int)(500f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(550f * ScreenDrawer.scale);
				MainScene.infostr = this.GetStr(new string[]
				{
					"Reward",
					"\n",
					"-------------------",
					"\n",
					"\n",
					"Thank you for your" + "\n",
					"comment! You've got 5000 ",
					"\n",
					"coins and 100 foods!"
				});
			}
			// Popup 14 only changes the size to 350 × 300 scaled. infostr is not set for it, so it
			// shows whatever text the last assignment left in that static field.
			if (MainScene.windowId == 14)
			{
				MainScene.windowWidth = (int)(350f * ScreenDrawer.scale);
				MainScene.windowHeight = (int)(300f * ScreenDrawer.scale);
			}
			// The popup is centred horizontally and lifted 25 scaled px from the vertical centre.
			// For example, ScreenDrawer.h 640, windowHeight 550 and scale 1 give windowY = (640 −
			// 550 − 50) / 2 = 20.
			int windowX = (int)((ScreenDrawer.w - (float)MainScene.windowWidth) / 2f);
			float windowY = (ScreenDrawer.h - MainScene.windowHeight - 50f * ScreenDrawer.scale) / 2f;
			// In WM_DECLARE mode the popup is an image window: the texture is passed as the
			// window's title content, and DoWindow draws its body. Small screens use hosre_skin3,
			// larger ones hosre_skin2. These skins stay active for the purchase buttons below.
			if (MainScene.windowMode == WM_DECLARE)
			{
				if (ScreenDrawer.w < 500)
				{
					GUI.skin = this.hosre_skin3;
					this.hosre_skin2.window.fontSize = 16;
					Vector2 contentOffset = this.hosre_skin2.window.contentOffset;
					contentOffset.y = 16f;
					this.hosre_skin2.window.contentOffset = contentOffset;
				}
				else
				{
					GUI.skin = this.hosre_skin2;
					this.hosre_skin3.window.fontSize = 32;
					Vector2 contentOffset = this.hosre_skin3.window.contentOffset;
					contentOffset.y = 32f;
					this.hosre_skin3.window.contentOffset = contentOffset;
				}
				// The gift popup (25) is drawn at its texture size times scale and centred on both
				// axes. giftpic is loaded on every call while the popup shows.
				if (MainScene.windowId == 25)
				{
					if (ScreenDrawer.w > 960)
					{
						this.giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
						windowX = (int)((ScreenDrawer.w - giftpic.width * ScreenDrawer.scale) / 2f);
						windowY = (ScreenDrawer.h - giftpic.height * ScreenDrawer.scale) / 2f;
						GUI.Window(0, new Rect(windowX, windowY, giftpic.width * ScreenDrawer.scale, giftpic.height * ScreenDrawer.scale), new GUI.WindowFunction(this.DoWindow), this.giftpic);
					}
					else
					{
						this.giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
						windowX = (int)((ScreenDrawer.w - giftpic.width * ScreenDrawer.scale) / 2f);
						windowY = (ScreenDrawer.h - giftpic.height * ScreenDrawer.scale) / 2f;
						GUI.Window(0, new Rect(windowX, windowY, giftpic.width * ScreenDrawer.scale, giftpic.height * ScreenDrawer.scale), new GUI.WindowFunction(this.DoWindow), this.giftpic);
					}
				}
				else
				{
					// The purchase popups each load their image on every call while open. A
					// successful or failed purchase below sets the field to null and calls
					// Resources.UnloadUnusedAssets. Popup 7 is drawn at 0.8 of its scaled size; in
					// its small branch, its x is moved 80 scaled px right.
					if (MainScene.windowId == 7)
					{
						if (ScreenDrawer.w > 960)
						{
							this.spanishhorse = (Texture2D)Resources.Load("GUI/spanish", typeof(Texture2D));
							windowX = (int)((ScreenDrawer.w - spanishhorse.width * ScreenDrawer.scale) / 2f);
							windowY = (ScreenDrawer.h - spanishhorse.height * ScreenDrawer.scale) / 2f;
							GUI.Window(0, new Rect(windowX, windowY, spanishhorse.width * ScreenDrawer.scale * 0.8f, spanishhorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.spanishhorse);
						}
						else
						{
							this.spanishhorse = (Texture2D)Resources.Load("GUI/spanish", typeof(Texture2D));
							windowX = (int)((ScreenDrawer.w - spanishhorse.width * ScreenDrawer.scale) / 2f + 80f * ScreenDrawer.scale);
							windowY = (ScreenDrawer.h - spanishhorse.height * ScreenDrawer.scale) / 2f;
							GUI.Window(0, new Rect(windowX, windowY, spanishhorse.width * ScreenDrawer.scale * 0.8f, spanishhorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.spanishhorse);
						}
					}
					else
					{
						// Popups 8, 15, 20, 21, 26 and 27 are centred at 0.8 size and raised 60
						// scaled px. For example, an 800 × 600 image with scale 1, ScreenDrawer.w
						// 1280 and ScreenDrawer.h 720 gives a 640 × 480 window at x = 320 and y =
						// (720 − 480) / 2 − 60 = 60.
						if (MainScene.windowId == 8)
						{
							if (ScreenDrawer.w > 960)
							{
								this.germanhorse = (Texture2D)Resources.Load("GUI/german", typeof(Texture2D));
								windowX = (int)((ScreenDrawer.w - germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f);
								windowY = (ScreenDrawer.h - germanhorse.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
								GUI.Window(0, new Rect(windowX, windowY, germanhorse.width * ScreenDrawer.scale * 0.8f, germanhorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.germanhorse);
							}
							else
							{
								this.germanhorse = (Texture2D)Resources.Load("GUI/german", typeof(Texture2D));
								windowX = (int)((ScreenDrawer.w - germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f);
								windowY = (ScreenDrawer.h - germanhorse.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
								GUI.Window(0, new Rect(windowX, windowY, germanhorse.width * ScreenDrawer.scale * 0.8f, germanhorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.germanhorse);
							}
						}
						else
						{
							if (MainScene.windowId == 15)
							{
								if (ScreenDrawer.w > 960)
								{
									this.zombiehorse = (Texture2D)Resources.Load("GUI/zombie", typeof(Texture2D));
									windowX = (int)((ScreenDrawer.w - zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f);
									windowY = (ScreenDrawer.h - zombiehorse.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
									GUI.Window(0, new Rect(windowX, windowY, zombiehorse.width * ScreenDrawer.scale * 0.8f, zombiehorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.zombiehorse);
								}
								else
								{
									this.zombiehorse = (Texture2D)Resources.Load("GUI/zombie", typeof(Texture2D));
									windowX = (int)((ScreenDrawer.w - zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f);
									windowY = (ScreenDrawer.h - zombiehorse.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
									GUI.Window(0, new Rect(windowX, windowY, zombiehorse.width * ScreenDrawer.scale * 0.8f, zombiehorse.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.zombiehorse);
								}
							}
							else
							{
								if (MainScene.windowId == 20)
								{
									if (ScreenDrawer.w > 960)
									{
										this.liger = (Texture2D)Resources.Load("GUI/liger", typeof(Texture2D));
										windowX = (int)((ScreenDrawer.w - liger.width * ScreenDrawer.scale * 0.8f) / 2f);
										windowY = (ScreenDrawer.h - liger.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
										GUI.Window(0, new Rect(windowX, windowY, liger.width * ScreenDrawer.scale * 0.8f, liger.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.liger);
									}
									else
									{
										this.liger = (Texture2D)Resources.Load("GUI/liger", typeof(Texture2D));
										windowX = (int)((ScreenDrawer.w - liger.width * ScreenDrawer.scale * 0.8f) / 2f);
										windowY = (ScreenDrawer.h - liger.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
										GUI.Window(0, new Rect(windowX, windowY, liger.width * ScreenDrawer.scale * 0.8f, liger.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.liger);
									}
								}
								else
								{
									if (MainScene.windowId == 21)
									{
										if (ScreenDrawer.w > 960)
										{
											this.eyeworm = (Texture2D)Resources.Load("GUI/eyeworm", typeof(Texture2D));
											windowX = (int)((ScreenDrawer.w - eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f);
											windowY = (ScreenDrawer.h - eyeworm.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
											GUI.Window(0, new Rect(windowX, windowY, eyeworm.width * ScreenDrawer.scale * 0.8f, eyeworm.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.eyeworm);
										}
										else
										{
											this.eyeworm = (Texture2D)Resources.Load("GUI/eyeworm", typeof(Texture2D));
											windowX = (int)((ScreenDrawer.w - eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f);
											windowY = (ScreenDrawer.h - eyeworm.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
											GUI.Window(0, new Rect(windowX, windowY, eyeworm.width * ScreenDrawer.scale * 0.8f, eyeworm.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.eyeworm);
										}
									}
									else
									{
										if (MainScene.windowId == 26)
										{
											if (ScreenDrawer.w > 960)
											{
												this.horse7 = (Texture2D)Resources.Load("GUI/horse7", typeof(Texture2D));
												windowX = (int)((ScreenDrawer.w - horse7.width * ScreenDrawer.scale * 0.8f) / 2f);
												windowY = (ScreenDrawer.h - horse7.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
												GUI.Window(0, new Rect(windowX, windowY, horse7.width * ScreenDrawer.scale * 0.8f, horse7.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.horse7);
											}
											else
											{
												this.horse7 = (Texture2D)Resources.Load("GUI/horse7", typeof(Texture2D));
												windowX = (int)((ScreenDrawer.w - horse7.width * ScreenDrawer.scale * 0.8f) / 2f);
												windowY = (ScreenDrawer.h - horse7.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
												GUI.Window(0, new Rect(windowX, windowY, horse7.width * ScreenDrawer.scale * 0.8f, horse7.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.horse7);
											}
										}
										else
										{
											if (MainScene.windowId == 27)
											{
												if (ScreenDrawer.w > 960)
												{
													this.horse8 = (Texture2D)Resources.Load("GUI/horse8", typeof(Texture2D));
													windowX = (int)((ScreenDrawer.w - horse8.width * ScreenDrawer.scale * 0.8f) / 2f);
													windowY = (ScreenDrawer.h - horse8.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
													GUI.Window(0, new Rect(windowX, windowY, horse8.width * ScreenDrawer.scale * 0.8f, horse8.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.horse8);
												}
												else
												{
													this.horse8 = (Texture2D)Resources.Load("GUI/horse8", typeof(Texture2D));
													windowX = (int)((ScreenDrawer.w - horse8.width * ScreenDrawer.scale * 0.8f) / 2f);
													windowY = (ScreenDrawer.h - horse8.height * ScreenDrawer.scale * 0.8f) / 2f - 60f * ScreenDrawer.scale;
													GUI.Window(0, new Rect(windowX, windowY, horse8.width * ScreenDrawer.scale * 0.8f, horse8.height * ScreenDrawer.scale * 0.8f), new GUI.WindowFunction(this.DoWindow), this.horse8);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Every other mode draws a plain window sized by windowWidth and windowHeight,
				// titled with infostr, with DoWindow drawing its body.
				GUI.Window(0, new Rect(windowX, windowY, windowWidth, windowHeight), new GUI.WindowFunction(this.DoWindow), MainScene.infostr);
			}
			// WM_BACKBUY adds a back button that closes the popup. While popup 10 or 11 is
			// showing, each call reopens the popup as 5 or 6 in the same mode, so 10 and 11 are
			// replaced by those ids.
			if (MainScene.windowMode == WM_BACKBUY)
			{
				if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale, 200f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
				{
					this.buttonAudio();
					MainScene.showWindow = false;
				}
				if (MainScene.windowId == 10)
				{
					MainScene.openWindow(5, WM_BACKBUY);
				}
				if (MainScene.windowId == 11)
				{
					MainScene.openWindow(6, WM_BACKBUY);
				}
			}
			// Purchase buttons for the WM_DECLARE popups. The skin is applied again because
			// DoWindow may have run in between.
			if (MainScene.windowMode == WM_DECLARE)
			{
				if (ScreenDrawer.w < 500)
				{
					GUI.skin = this.hosre_skin3;
					this.hosre_skin2.window.fontSize = 16;
					Vector2 contentOffset = this.hosre_skin2.window.contentOffset;
					contentOffset.y = 16f;
					this.hosre_skin2.window.contentOffset = contentOffset;
				}
				else
				{
					GUI.skin = this.hosre_skin2;
					this.hosre_skin3.window.fontSize = 32;
					Vector2 contentOffset = this.hosre_skin3.window.contentOffset;
					contentOffset.y = 32f;
					this.hosre_skin3.window.contentOffset = contentOffset;
				}
				// smallShiftY moves the buttons and price labels 20 px down when ScreenDrawer.w is
				// exactly 480. labelShiftY moves only the price labels 10 px down from 800 up.
				int smallShiftY = 0;
				if (ScreenDrawer.w == 480)
				{
					smallShiftY = 20;
				}
				int labelShiftY = 0;
				if (ScreenDrawer.w >= 800)
				{
					labelShiftY = 10;
				}
				else
				{
					labelShiftY = 0;
				}
				// Horse id 1 costs 10000. The button sits 270 scaled px left of the image's right
				// edge and 80 scaled px above its bottom edge, measured as if the 0.8-size image
				// were centred. For example, an 800 × 600 image with scale 1, ScreenDrawer.w 1280
				// and ScreenDrawer.h 720 puts the button at x = (1280 + 640) / 2 − 270 = 690 and y
				// = (480 + 720) / 2 − 80 = 520, with the price label 28 px lower. buytime2 hides
				// the button once the purchase has been made.
				if (MainScene.windowId == 7)
				{
					if (ScreenDrawer.w > 960)
					{
						if (!MainScene.buytime2)
						{
							if (GUI.Button(new Rect((ScreenDrawer.w + spanishhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (spanishhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
							{
								this.buttonAudio();
								// The test is whether money minus the price falls below 0. For
								// example, myMoney 9999 gives −1, so the popup closes, the image
								// is released, and popup 4 opens in WM_BACK mode. myMoney 10000
								// gives 0 and the purchase goes ahead.
								if (Game.myMoney - 10000 < 0)
								{
									MainScene.showWindow = false;
									this.spanishhorse = null;
									Resources.UnloadUnusedAssets();
									MainScene.openWindow(4, WM_BACK);
								}
								else
								{
									// A purchase sets the horse's buyHorse entry to 1 and stores
									// it under a key numbered one higher than the index:
									// buyHorse[1] is saved as "buyHorse2". The new money total is
									// stored too. It then shows txts[210], closes the popup,
									// releases the image, and sets buytime2 so the button stays
									// hidden while that flag is true.
									Game.myMoney -= 10000;
									Game.buyHorse[1] = 1;
									PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
									PlayerPrefs.SetInt("myMoney", Game.myMoney);
									MainScene.showHit(MainScene.txts[210]);
									MainScene.showWindow = false;
									this.spanishhorse = null;
									MainScene.buytime2 = true;
									Resources.UnloadUnusedAssets();
								}
							}
							// After a click in either outcome spanishhorse is null, so the price
							// label is skipped on that call instead of reading the released
							// texture's size.
							if (!MainScene.buytime2 && this.spanishhorse != null)
							{
								GUI.Label(new Rect((ScreenDrawer.w + spanishhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (spanishhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 10000");
							}
						}
					}
					else
					{
						// Narrow-screen variant with the same price and effects. shiftX is added
						// twice inside the halved sum, so the button moves left by the full
						// shiftX: 20 px from 800 up, 12 px below. No price label is drawn in this
						// branch.
						if (!MainScene.buytime2)
						{
							int shiftX;
							if (ScreenDrawer.w >= 800)
							{
								shiftX = -20;
							}
							else
							{
								shiftX = -12;
							}
							if (GUI.Button(new Rect((shiftX + shiftX + (float)ScreenDrawer.w + spanishhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (spanishhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
							{
								this.buttonAudio();
								if (Game.myMoney - 10000 < 0)
								{
									MainScene.showWindow = false;
									this.spanishhorse = null;
									Resources.UnloadUnusedAssets();
									MainScene.openWindow(4, WM_BACK);
								}
								else
								{
									Game.myMoney -= 10000;
									Game.buyHorse[1] = 1;
									PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
									PlayerPrefs.SetInt("myMoney", Game.myMoney);
									MainScene.showHit(MainScene.txts[210]);
									MainScene.showWindow = false;
									this.spanishhorse = null;
									MainScene.buytime2 = true;
									Resources.UnloadUnusedAssets();
								}
							}
						}
					}
				}
				else
				{
					// Horse id 2 costs 50000, stored as "buyHorse3" with buytime3 as its flag. In
					// the narrow branch shiftX is added once inside the halved sum, so the button
					// moves left by 10 or 6 px.
					if (MainScene.windowId == 8)
					{
						if (ScreenDrawer.w > 960)
						{
							if (!MainScene.buytime3)
							{
								if (GUI.Button(new Rect((ScreenDrawer.w + germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (germanhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
								{
									this.buttonAudio();
									if (Game.myMoney - 50000 < 0)
									{
										MainScene.showWindow = false;
										this.germanhorse = null;
										Resources.UnloadUnusedAssets();
										MainScene.openWindow(4, WM_BACK);
									}
									else
									{
										Game.myMoney -= 50000;
										Game.buyHorse[2] = 1;
										PlayerPrefs.SetInt("buyHorse3", Game.buyHorse[2]);
										PlayerPrefs.SetInt("myMoney", Game.myMoney);
										MainScene.showHit(MainScene.txts[210]);
										MainScene.showWindow = false;
										this.germanhorse = null;
										MainScene.buytime3 = true;
										Resources.UnloadUnusedAssets();
									}
								}
								if (!MainScene.buytime3 && this.germanhorse != null)
								{
									GUI.Label(new Rect((ScreenDrawer.w + germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (germanhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 50000");
								}
							}
						}
						else
						{
							if (!MainScene.buytime3)
							{
								int shiftX;
								if (ScreenDrawer.w >= 800)
								{
									shiftX = -20;
								}
								else
								{
									shiftX = -12;
								}
								if (GUI.Button(new Rect((shiftX + ScreenDrawer.w + germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (germanhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
								{
									this.buttonAudio();
									if (Game.myMoney - 50000 < 0)
									{
										MainScene.showWindow = false;
										this.germanhorse = null;
										Resources.UnloadUnusedAssets();
										MainScene.openWindow(4, WM_BACK);
									}
									else
									{
										Game.myMoney -= 50000;
										Game.buyHorse[2] = 1;
										PlayerPrefs.SetInt("buyHorse3", Game.buyHorse[2]);
										PlayerPrefs.SetInt("myMoney", Game.myMoney);
										MainScene.showHit(MainScene.txts[210]);
										MainScene.showWindow = false;
										this.germanhorse = null;
										MainScene.buytime3 = true;
										Resources.UnloadUnusedAssets();
									}
								}
								if (!MainScene.buytime3 && this.germanhorse != null)
								{
									GUI.Label(new Rect((ScreenDrawer.w + germanhorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (germanhorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 50000");
								}
							}
						}
					}
					else
					{
						// Horse id 3 costs 100000, stored as "buyHorse4" with buytime4 as its
						// flag. From here on, the button's width and height come from goldnewb
						// instead of dollarnewb.
						if (MainScene.windowId == 15)
						{
							if (ScreenDrawer.w > 960)
							{
								if (!MainScene.buytime4)
								{
									if (GUI.Button(new Rect((ScreenDrawer.w + zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (zombiehorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
									{
										this.buttonAudio();
										if (Game.myMoney - 100000 < 0)
										{
											MainScene.showWindow = false;
											this.zombiehorse = null;
											Resources.UnloadUnusedAssets();
											MainScene.openWindow(4, WM_BACK);
										}
										else
										{
											Game.myMoney -= 100000;
											Game.buyHorse[3] = 1;
											PlayerPrefs.SetInt("buyHorse4", Game.buyHorse[3]);
											PlayerPrefs.SetInt("myMoney", Game.myMoney);
											MainScene.showHit(MainScene.txts[210]);
											MainScene.showWindow = false;
											this.zombiehorse = null;
											MainScene.buytime4 = true;
											Resources.UnloadUnusedAssets();
										}
									}
									if (!MainScene.buytime4 && this.zombiehorse != null)
									{
										GUI.Label(new Rect((ScreenDrawer.w + zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (zombiehorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 100000");
									}
								}
							}
							else
							{
								if (!MainScene.buytime4)
								{
									int shiftX;
									if (ScreenDrawer.w >= 800)
									{
										shiftX = -20;
									}
									else
									{
										shiftX = -12;
									}
									if (GUI.Button(new Rect((shiftX + ScreenDrawer.w + zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (zombiehorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
									{
										this.buttonAudio();
										if (Game.myMoney - 100000 < 0)
										{
											MainScene.showWindow = false;
											this.zombiehorse = null;
											Resources.UnloadUnusedAssets();
											MainScene.openWindow(4, WM_BACK);
										}
										else
										{
											Game.myMoney -= 100000;
											Game.buyHorse[3] = 1;
											PlayerPrefs.SetInt("buyHorse4", Game.buyHorse[3]);
											PlayerPrefs.SetInt("myMoney", Game.myMoney);
											MainScene.showHit(MainScene.txts[210]);
											MainScene.showWindow = false;
											this.zombiehorse = null;
											MainScene.buytime4 = true;
											Resources.UnloadUnusedAssets();
										}
									}
									if (!MainScene.buytime4 && this.zombiehorse != null)
									{
										GUI.Label(new Rect((ScreenDrawer.w + zombiehorse.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (zombiehorse.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 100000");
									}
								}
							}
						}
						else
						{
							// Horse id 4 costs 200000, stored as "buyHorse5" with buytime5 as its
							// flag. The layout and failure path match the earlier popups.
							if (MainScene.windowId == 20)
							{
								if (ScreenDrawer.w > 960)
								{
									if (!MainScene.buytime5)
									{
										if (GUI.Button(new Rect((ScreenDrawer.w + liger.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (liger.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
										{
											this.buttonAudio();
											if (Game.myMoney - 200000 < 0)
											{
												MainScene.showWindow = false;
												this.liger = null;
												Resources.UnloadUnusedAssets();
												MainScene.openWindow(4, WM_BACK);
											}
											else
											{
												Game.myMoney -= 200000;
												Game.buyHorse[4] = 1;
												PlayerPrefs.SetInt("buyHorse5", Game.buyHorse[4]);
												PlayerPrefs.SetInt("myMoney", Game.myMoney);
												MainScene.showHit(MainScene.txts[210]);
												MainScene.showWindow = false;
												this.liger = null;
												MainScene.buytime5 = true;
												Resources.UnloadUnusedAssets();
											}
										}
										if (!MainScene.buytime5 && this.liger != null)
										{
											GUI.Label(new Rect((ScreenDrawer.w + liger.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (liger.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 200000");
										}
									}
								}
								else
								{
									if (!MainScene.buytime5)
									{
										int shiftX;
										if (ScreenDrawer.w >= 800)
										{
											shiftX = -20;
										}
										else
										{
											shiftX = -12;
										}
										if (GUI.Button(new Rect((shiftX + ScreenDrawer.w + liger.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (liger.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
										{
											this.buttonAudio();
											if (Game.myMoney - 200000 < 0)
											{
												MainScene.showWindow = false;
												this.liger = null;
												Resources.UnloadUnusedAssets();
												MainScene.openWindow(4, WM_BACK);
											}
											else
											{
												Game.myMoney -= 200000;
												Game.buyHorse[4] = 1;
												PlayerPrefs.SetInt("buyHorse5", Game.buyHorse[4]);
												PlayerPrefs.SetInt("myMoney", Game.myMoney);
												MainScene.showHit(MainScene.txts[210]);
												MainScene.showWindow = false;
												MainScene.buytime5 = true;
												this.liger = null;
												Resources.UnloadUnusedAssets();
											}
										}
										if (!MainScene.buytime5 && this.liger != null)
										{
											GUI.Label(new Rect((ScreenDrawer.w + liger.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (liger.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 200000");
										}
									}
								}
							}
							else
							{
								// Horse id 5 costs 500000, stored as "buyHorse6" with buytime6 as
								// its flag.
								if (MainScene.windowId == 21)
								{
									if (ScreenDrawer.w > 960)
									{
										if (!MainScene.buytime6)
										{
											if (GUI.Button(new Rect((ScreenDrawer.w + eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (eyeworm.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
											{
												this.buttonAudio();
												if (Game.myMoney - 500000 < 0)
												{
													MainScene.showWindow = false;
													this.eyeworm = null;
													Resources.UnloadUnusedAssets();
													MainScene.openWindow(4, WM_BACK);
												}
												else
												{
													Game.myMoney -= 500000;
													Game.buyHorse[5] = 1;
													PlayerPrefs.SetInt("buyHorse6", Game.buyHorse[5]);
													PlayerPrefs.SetInt("myMoney", Game.myMoney);
													MainScene.showHit(MainScene.txts[210]);
													MainScene.showWindow = false;
													this.eyeworm = null;
													MainScene.buytime6 = true;
													Resources.UnloadUnusedAssets();
												}
											}
											if (!MainScene.buytime6 && this.eyeworm != null)
											{
												GUI.Label(new Rect((ScreenDrawer.w + eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (eyeworm.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 500000");
											}
										}
									}
									else
									{
										if (!MainScene.buytime6)
										{
											int shiftX;
											if (ScreenDrawer.w >= 800)
											{
												shiftX = -20;
											}
											else
											{
												shiftX = -12;
											}
											if (GUI.Button(new Rect((shiftX + ScreenDrawer.w + eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (eyeworm.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
											{
												this.buttonAudio();
												if (Game.myMoney - 500000 < 0)
												{
													MainScene.showWindow = false;
													this.eyeworm = null;
													Resources.UnloadUnusedAssets();
													MainScene.openWindow(4, WM_BACK);
												}
												else
												{
													Game.myMoney -= 500000;
													Game.buyHorse[5] = 1;
													PlayerPrefs.SetInt("buyHorse6", Game.buyHorse[5]);
													PlayerPrefs.SetInt("myMoney", Game.myMoney);
													MainScene.showHit(MainScene.txts[210]);
													MainScene.showWindow = false;
													this.eyeworm = null;
													MainScene.buytime6 = true;
													Resources.UnloadUnusedAssets();
												}
											}
											if (!MainScene.buytime6 && this.eyeworm != null)
											{
												GUI.Label(new Rect((ScreenDrawer.w + eyeworm.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (eyeworm.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 500000");
											}
										}
									}
								}
								else
								{
									// Horse id 6 costs 1000000, stored as "buyHorse7" with
									// buytime7 as its flag. As with popup 7, the narrow branch
									// adds shiftX twice, moving the button left by the full 20 or
									// 12 px.
									if (MainScene.windowId == 26)
									{
										if (ScreenDrawer.w > 960)
										{
											if (!MainScene.buytime7)
											{
												if (GUI.Button(new Rect((ScreenDrawer.w + horse7.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (horse7.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
												{
													this.buttonAudio();
													if (Game.myMoney - 1000000 < 0)
													{
														MainScene.showWindow = false;
														this.horse7 = null;
														Resources.UnloadUnusedAssets();
														MainScene.openWindow(4, WM_BACK);
													}
													else
													{
														Game.myMoney -= 1000000;
														Game.buyHorse[6] = 1;
														PlayerPrefs.SetInt("buyHorse7", Game.buyHorse[6]);
														PlayerPrefs.SetInt("myMoney", Game.myMoney);
														MainScene.showHit(MainScene.txts[210]);
														MainScene.showWindow = false;
														this.horse7 = null;
														MainScene.buytime7 = true;
														Resources.UnloadUnusedAssets();
													}
												}
												if (!MainScene.buytime7 && this.horse7 != null)
												{
													GUI.Label(new Rect((ScreenDrawer.w + horse7.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (horse7.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 1000000");
												}
											}
										}
										else
										{
											if (!MainScene.buytime7)
											{
												int shiftX;
												if (ScreenDrawer.w >= 800)
												{
													shiftX = -20;
												}
												else
												{
													shiftX = -12;
												}
												if (GUI.Button(new Rect((shiftX + shiftX + ScreenDrawer.w + horse7.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (horse7.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
												{
													this.buttonAudio();
													if (Game.myMoney - 1000000 < 0)
													{
														MainScene.showWindow = false;
														this.horse7 = null;
														Resources.UnloadUnusedAssets();
														MainScene.openWindow(4, WM_BACK);
													}
													else
													{
														Game.myMoney -= 1000000;
														Game.buyHorse[6] = 1;
														PlayerPrefs.SetInt("buyHorse7", Game.buyHorse[6]);
														PlayerPrefs.SetInt("myMoney", Game.myMoney);
														MainScene.showHit(MainScene.txts[210]);
														MainScene.showWindow = false;
														this.horse7 = null;
														MainScene.buytime7 = true;
														Resources.UnloadUnusedAssets();
													}
												}
												if (!MainScene.buytime7 && this.horse7 != null)
												{
													GUI.Label(new Rect((ScreenDrawer.w + horse7.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (horse7.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 1000000");
												}
											}
										}
									}
									else
									{
										// Horse id 7 costs 2000000, stored as "buyHorse8" with
										// buytime8 as its flag. It is the last of the ids mapped
										// from nowHorseId.
										if (MainScene.windowId == 27)
										{
											if (ScreenDrawer.w > 960)
											{
												if (!MainScene.buytime8)
												{
													if (GUI.Button(new Rect((ScreenDrawer.w + horse8.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, (horse8.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
													{
														this.buttonAudio();
														if (Game.myMoney - 2000000 < 0)
														{
															MainScene.showWindow = false;
															this.horse8 = null;
															Resources.UnloadUnusedAssets();
															MainScene.openWindow(4, WM_BACK);
														}
														else
														{
															Game.myMoney -= 2000000;
															Game.buyHorse[7] = 1;
															PlayerPrefs.SetInt("buyHorse8", Game.buyHorse[7]);
															PlayerPrefs.SetInt("myMoney", Game.myMoney);
															MainScene.showHit(MainScene.txts[210]);
															MainScene.showWindow = false;
															this.horse8 = null;
															MainScene.buytime8 = true;
															Resources.UnloadUnusedAssets();
														}
													}
													if (!MainScene.buytime8 && this.horse8 != null)
													{
														GUI.Label(new Rect((ScreenDrawer.w + horse8.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + (horse8.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 2000000");
													}
												}
											}
											else
											{
												if (!MainScene.buytime8)
												{
													int shiftX;
													if (ScreenDrawer.w >= 800)
													{
														shiftX = -20;
													}
													else
													{
														shiftX = -12;
													}
													if (GUI.Button(new Rect((shiftX + ScreenDrawer.w + horse8.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, smallShiftY + (horse8.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 80f * ScreenDrawer.scale, goldnewb.width * ScreenDrawer.scale * 1f, goldnewb.height * ScreenDrawer.scale * 1.5f), this.goldnewb))
													{
														this.buttonAudio();
														if (Game.myMoney - 2000000 < 0)
														{
															MainScene.showWindow = false;
															this.horse8 = null;
															Resources.UnloadUnusedAssets();
															MainScene.openWindow(4, WM_BACK);
														}
														else
														{
															Game.myMoney -= 2000000;
															Game.buyHorse[7] = 1;
															PlayerPrefs.SetInt("buyHorse8", Game.buyHorse[7]);
															PlayerPrefs.SetInt("myMoney", Game.myMoney);
															MainScene.showHit(MainScene.txts[210]);
															MainScene.showWindow = false;
															this.horse8 = null;
															MainScene.buytime8 = true;
															Resources.UnloadUnusedAssets();
														}
													}
													if (!MainScene.buytime8 && this.horse8 != null)
													{
														GUI.Label(new Rect((ScreenDrawer.w + horse8.width * ScreenDrawer.scale * 0.8f) / 2f - 270f * ScreenDrawer.scale, labelShiftY + smallShiftY + (horse8.height * ScreenDrawer.scale * 0.8f + ScreenDrawer.h) / 2f - 52f * ScreenDrawer.scale, dollarnewb.width * ScreenDrawer.scale * 1f, dollarnewb.height * ScreenDrawer.scale * 1.5f), " 2000000");
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// WM_BACK adds a back button at the bottom left that closes the popup. Popup 4 and
			// every other id get the same button and the same effect.
			if (MainScene.windowMode == WM_BACK)
			{
				if (MainScene.windowId == 4)
				{
					if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale, 200f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
					{
						this.buttonAudio();
						MainScene.showWindow = false;
					}
				}
				else
				{
					if (GUI.Button(new Rect(20f * ScreenDrawer.scale, Screen.height - 70f * ScreenDrawer.scale, 200f * ScreenDrawer.scale, 60f * ScreenDrawer.scale), MainScene.txts[5]))
					{
						this.buttonAudio();
						MainScene.showWindow = false;
					}
				}
			}
			// Popup 50 in WM_YESNO mode gets two buttons just under the window, 10 scaled px below
			// it. The left one closes the popup. The right one (txts[101]) closes it and adds 5000
			// and 100 directly to the stored "myMoney" and "myFood" values, not to the Game
			// fields. It also stores "isdafened" as 1, the flag the reward blocks in the three
			// screens check.
			if (MainScene.windowMode == WM_YESNO && MainScene.windowId == 50)
			{
				if (GUI.Button(new Rect(windowX, windowY + windowHeight + 10f * ScreenDrawer.scale, 150f * ScreenDrawer.scale, 65f * ScreenDrawer.scale), MainScene.txts[5]))
				{
					this.buttonAudio();
					MainScene.showWindow = false;
				}
				if (GUI.Button(new Rect(windowX + MainScene.windowWidth - 150f * ScreenDrawer.scale, windowY + windowHeight + 10f * ScreenDrawer.scale, 150f * ScreenDrawer.scale, 65f * ScreenDrawer.scale), MainScene.txts[101]))
				{
					this.buttonAudio();
					MainScene.showWindow = false;
					PlayerPrefs.SetInt("myMoney", PlayerPrefs.GetInt("myMoney") + 5000);
					PlayerPrefs.SetInt("myFood", PlayerPrefs.GetInt("myFood") + 100);
					PlayerPrefs.SetInt("isdafened", 1);
				}
			}
		}
		// drawHit runs on every call that reaches this point. The early returns on the stage map
		// skip it.
		MainScene.drawHit();
		// While isIndi is set, a box covers the screen and indiImg is drawn centred. With an
		// integer counter, the fourth argument steps through 12 values (0 to 330, times scale) and
		// changes every 5 calls, because indiTimes is divided by 5 and wrapped by 12 before being
		// multiplied by 30.
		if (MainScene.isIndi)
		{
			GUI.Box(new Rect(-50f * ScreenDrawer.scale, -50f * ScreenDrawer.scale, ScreenDrawer.w + 100f * ScreenDrawer.scale, ScreenDrawer.h + 100f * ScreenDrawer.scale), string.Empty);
			ScreenDrawer.drawImage(this.indiImg, (ScreenDrawer.w - this.indiImg.width) / 2, (ScreenDrawer.h - this.indiImg.height) / 2, MainScene.indiTimes / 5 % 12 * 30f * ScreenDrawer.scale);
			MainScene.indiTimes++;
		}
	}
}
