/*
 * Draws the contents of MainScene's shop and horse popup windows with Unity's immediate-mode GUI,
 * picking what to draw from the shared windowId field rather than the wid argument. Each block is
 * a separate if on windowId, so one call runs the shared max-level check and the nexus offsets,
 * then only the blocks whose id matches. Stat windows 0 to 3 and taming window 22 spend
 * Game.myMoney on the horse picked by nowHorseId, food windows 5 and 18 trade coins for food, and
 * windows 4 and 6 pass coin-pack buys to the InAppPurchase component. The other windows draw a
 * close button over a loaded texture. Running short of coins reroutes to window 4 through
 * openWindow, and closing a picture window drops its texture and asks Unity to unload unused
 * assets.
 */
using UnityEngine;

public partial class MainScene : MonoBehaviour
{
	/// <summary>
	/// GUI.Button both draws a button and returns true on the event where it is clicked, so every
	/// purchase and close action below runs inside this drawing pass.
	/// </summary>
	public virtual void DoWindow(int wid)
	{
		int windowButtonX;
		int windowButtonY;
		// Becomes true only when stat window 0 to 3 is open and the selected horse's matching stat
		// already equals its maximum, which hides that window's upgrade button; for every other
		// windowId it stays false.
		bool isMaxWindowLevel = false;
		if(windowId == 0 && Game.mySpeedPower[nowHorseId] == Game.mySpeedPower_max[nowHorseId])
			isMaxWindowLevel = true;
		else if(windowId == 1 && Game.mySpeed[nowHorseId] == Game.mySpeed_max[nowHorseId])
			isMaxWindowLevel = true;
		else if(windowId == 2 && Game.myRecovery[nowHorseId] == Game.myRecovery_max[nowHorseId])
			isMaxWindowLevel = true;
		else if(windowId == 3 && Game.myStamina[nowHorseId] == Game.myStamina_max[nowHorseId])
			isMaxWindowLevel = true;

		// Gift window: the buy button sits at the bottom-right corner of giftpic, with its
		// top-left corner found by taking the scaled button size from the scaled picture size.
		// Example at scale 1 with a 600 by 400 picture and a 200 by 80 button: the button starts
		// at (400, 320).
		if(windowId == 25)
		{
			if(ScreenDrawer.w > 960) 
			{
				windowButtonX = (int)(giftpic.width * ScreenDrawer.scale - buyconsume.width * ScreenDrawer.scale);
				windowButtonY = (int)(giftpic.height * ScreenDrawer.scale - buyconsume.height * ScreenDrawer.scale);
				if(GUI.Button(new Rect(windowButtonX, windowButtonY, buyconsume.width * ScreenDrawer.scale, buyconsume.height * ScreenDrawer.scale), buyconsume))
				{
					buttonAudio();
					// Nulling giftpic before UnloadUnusedAssets removes this reference, so Unity
					// can free the texture. Both branches read giftpic's size, so it must be
					// loaded again before window 25 is drawn.
					buytimes = true;
					giftpic = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				windowButtonX = (int)(giftpic.width * ScreenDrawer.scale - buyconsume.width * ScreenDrawer.scale);
				windowButtonY = (int)(giftpic.height * ScreenDrawer.scale - buyconsume.height * ScreenDrawer.scale);
				// At width 480 the button moves 15 left and 10 down; every other width up to 960
				// keeps the plain corner position.
				if(ScreenDrawer.w == 480)
				{
					windowButtonX -= 15;
					windowButtonY += 10;
				}
				if(GUI.Button(new Rect(windowButtonX, windowButtonY, buyconsume.width * ScreenDrawer.scale, buyconsume.height * ScreenDrawer.scale), buyconsume))
				{
					buttonAudio();
					buytimes = true;
					giftpic = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		if(windowId <= 3)
		{
			// Stat windows are 450 by 550 units scaled by ScreenDrawer.scale. The X offsets for
			// widths 854 and 800 are per-resolution tweaks and match no other width.
			windowHeight = (int)(550 * ScreenDrawer.scale);
			windowWidth = (int)(450 * ScreenDrawer.scale);
			// Centres the window and keeps a 50-unit scaled margin off the height. Example at
			// scale 1 and width 1024: (1024 - 450) / 2 = 287, so the upgrade button's X is 287 -
			// 225 - 18 = 44 and its Y is 550 - 105 = 445. windowWidth and windowHeight are fields,
			// so these values stay set after the call.
			windowButtonX = (ScreenDrawer.w - windowWidth) / 2;
			windowButtonY = (int)((ScreenDrawer.h - windowHeight - 50 * ScreenDrawer.scale) / 2);
			if(ScreenDrawer.w == 854)
				windowButtonX -= 35;
			if(ScreenDrawer.w == 800)
				windowButtonX -= 9;
			// The label joins txts[85], the price and txts[86]. The price is (nowHorseId + 1) *
			// 1000, so horse index 0 costs 1000 and index 2 costs 3000.
			if(!isMaxWindowLevel && GUI.Button(new Rect(windowButtonX - windowWidth / 2 - 18 * ScreenDrawer.scale, windowHeight - 105 * ScreenDrawer.scale, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[85] + ((nowHorseId + 1) * 1000) + txts[86]))
			{
				buttonAudio();
				// Coins are taken only when isBuy was set by a stat that actually went up. Without
				// enough coins, the purchase window 4 opens instead.
				if(Game.myMoney >= (nowHorseId + 1) * 1000)
				{
					float addSpeed = 0;
					bool isBuy = false;
					if(windowId == 0)
					{
						if(Game.mySpeedPower[nowHorseId] < Game.mySpeedPower_max[nowHorseId])
						{
							// Each purchase adds one tenth of the span between default and max, so
							// ten purchases take a stat from default to max. Example: default 10
							// and max 20 give steps of 1, and a value of 19.5 becomes 20.5, then
							// is clamped back to 20. The clamp lets the exact equality test for
							// isMaxWindowLevel succeed after float steps overshoot.
							addSpeed = (Game.mySpeedPower_max[nowHorseId] - Game.mySpeedPower_def[nowHorseId]) / 10.0f;
							Game.mySpeedPower[nowHorseId] += addSpeed;
							if(Game.mySpeedPower_max[nowHorseId] - Game.mySpeedPower[nowHorseId] < 0)
								Game.mySpeedPower[nowHorseId] = Game.mySpeedPower_max[nowHorseId];
							isBuy = true;
						}
					}
					if(windowId == 1)
					{
						if(Game.mySpeed[nowHorseId] < Game.mySpeed_max[nowHorseId])
						{
							// Same tenth-of-span step and clamp as window 0, applied to speed.
							addSpeed = (Game.mySpeed_max[nowHorseId] - Game.mySpeed_def[nowHorseId]) / 10.0f;
							Game.mySpeed[nowHorseId] += addSpeed;
							if(Game.mySpeed_max[nowHorseId] - Game.mySpeed[nowHorseId] < 0)
								Game.mySpeed[nowHorseId] = Game.mySpeed_max[nowHorseId];
							isBuy = true;
						}
					}
					if(windowId == 2)
					{
						if(Game.myRecovery[nowHorseId] < Game.myRecovery_max[nowHorseId])
						{
							// Same tenth-of-span step and clamp as window 0, applied to recovery.
							addSpeed = (Game.myRecovery_max[nowHorseId] - Game.myRecovery_def[nowHorseId]) / 10.0f;
							Game.myRecovery[nowHorseId] += addSpeed;
							if(Game.myRecovery_max[nowHorseId] - Game.myRecovery[nowHorseId] < 0)
								Game.myRecovery[nowHorseId] = Game.myRecovery_max[nowHorseId];
							isBuy = true;
						}
					}
					if(windowId == 3)
					{
						if(Game.myStamina[nowHorseId] > Game.myStamina_max[nowHorseId])
						{
							addSpeed = (Game.myStamina_max[nowHorseId] - Game.myStamina_def[nowHorseId]) / 10.0f;
							Game.myStamina[nowHorseId] += addSpeed;
							if(Game.myStamina_max[nowHorseId] - Game.myStamina[nowHorseId] > 0)
								Game.myStamina[nowHorseId] = Game.myStamina_max[nowHorseId];
							isBuy = true;
						}
					}
					// The charge, the txts[127] message and Game.saveGame run only after a stat
					// has changed, so a click that changes nothing costs nothing.
					if(isBuy)
					{
						Game.myMoney -= (nowHorseId + 1) * 1000;
						showHit(txts[127]);
						Game.saveGame();
					}
				}
				else
					openWindow(4, WM_BACK);
			}
		}

		// Coin-pack window: each button looks up the scene object tagged InApp and calls its
		// InAppPurchase component. Such an object must exist, because FindGameObjectWithTag
		// returns null when none has the tag. buytimes is set right after the call, without
		// waiting for a purchase result.
		if(windowId == 4) 
		{
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 116 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 0 + 10, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[141]))
			{
				buttonAudio();
				Debug.Log("buy50000cash");
				GameObject inApp = GameObject.FindGameObjectWithTag("InApp");
				InAppPurchase air = (InAppPurchase)inApp.GetComponent(typeof(InAppPurchase));
				air.buyPack1();
				buytimes = true;
			}
			// The second button sits two 66-unit rows below the first, less 10 pixels, while the
			// first is pushed 10 pixels down, which leaves a gap of about one row between them.
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 116 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 2 - 10, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[142]))
			{
				buttonAudio();
				Debug.Log("buy30000cash");
				GameObject inApp = GameObject.FindGameObjectWithTag("InApp");
				InAppPurchase air = (InAppPurchase)inApp.GetComponent(typeof(InAppPurchase));
				air.buyPack2();
				buytimes = true;
			}
		}

		// Food window: 100 coins buy one food. With 99 coins, 99 - 100 < 0, so this window closes
		// and window 4 opens. Otherwise both values are written straight to PlayerPrefs under
		// myMoney and myFood.
		if(windowId == 18)
		{
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 138 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 0, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[152]))
			{
				buttonAudio();
				if(Game.myMoney - 100 < 0)
				{
					showWindow = false;
					openWindow(4, WM_BACK);
				}
				else
				{
					Game.myMoney -= 100;
					Game.myFood += 1;
					PlayerPrefs.SetInt("myMoney", Game.myMoney);
					PlayerPrefs.SetInt("myFood", Game.myFood);
					showHit(txts[211] + 1 + txts[212]);
				}
			}
		}
		// Same food purchase as window 18, with the button placed 18 scaled units higher.
		if(windowId == 5) 
		{
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 120 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 0, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[152]))
			{
				buttonAudio();
				if(Game.myMoney - 100 < 0)
				{
					showWindow = false;
					openWindow(4, WM_BACK);
				}
				else
				{
					Game.myMoney -= 100;
					Game.myFood += 1;
					PlayerPrefs.SetInt("myMoney", Game.myMoney);
					PlayerPrefs.SetInt("myFood", Game.myFood);
					showHit(txts[211] + 1 + txts[212]);
				}
			}
		}
		// Same coin packs as window 4 from a top of 141 scaled units; the second button is lowered
		// by two rows less 20 pixels.
		if(windowId == 6) 
		{
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 141 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 0, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[141]))
			{
				buttonAudio();
				Debug.Log("buy50000cash");
				GameObject inApp = GameObject.FindGameObjectWithTag("InApp");
				InAppPurchase air = (InAppPurchase)inApp.GetComponent(typeof(InAppPurchase));
				air.buyPack1();
				buytimes = true;
			}
			if(GUI.Button(new Rect(49 * ScreenDrawer.scale, 141 * ScreenDrawer.scale + 66 * ScreenDrawer.scale * 2 - 20, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), txts[142]))
			{
				buttonAudio();
				Debug.Log("buy300000cash");
				GameObject inApp = GameObject.FindGameObjectWithTag("InApp");
				InAppPurchase air = (InAppPurchase)inApp.GetComponent(typeof(InAppPurchase));
				air.buyPack2();
				buytimes = true;
			}
		}

		// Offsets for the close buttons of the picture windows below, used only at screen width
		// 480; they stay zero at every other width.
		int nexusX = 0;
		int nexusY = 0;
		if(ScreenDrawer.w == 480)
		{
			nexusX = -10;
			nexusY = 20;
		}
		// Picture window: the same skin setup and close button repeat, each with its own texture,
		// in windows 8, 15, 20, 21, 26 and 27.
		if(windowId == 7) 
		{
			// Widths under 500 make hosre_skin3 the active skin and set hosre_skin2's button font,
			// window font and window content offset Y to 16. Wider screens make hosre_skin2 active
			// and set hosre_skin3's to 32. The content offset is copied out, changed and assigned
			// back because Vector2 is a struct.
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			// The close button's X is 80 percent of the scaled picture width less 90 units. Its Y
			// is the top of the vertically centred picture at 80 percent height, less 130 units
			// when the screen is wider than 960 and 90 otherwise. Example at scale 1, height 768
			// and an 800 by 600 picture: X = 640 - 90 = 550 and Y = (768 - 480) / 2 - 130 = 14.
			if(ScreenDrawer.w > 960)
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(spanishhorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - spanishhorse.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					// Nulling spanishhorse before UnloadUnusedAssets drops this reference so Unity
					// can free the texture. Its size sets the button position, so it must be
					// loaded again before this window reopens.
					buttonAudio();
					showWindow = false;
					spanishhorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + spanishhorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - spanishhorse.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					spanishhorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Same skin setup, close-button layout and release as window 7, for germanhorse.
		if(windowId == 8) 
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(germanhorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - germanhorse.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					germanhorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + germanhorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - germanhorse.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					germanhorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Same skin setup, close-button layout and release as window 7, for zombiehorse.
		if(windowId == 15) 
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(zombiehorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - zombiehorse.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					zombiehorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + zombiehorse.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - zombiehorse.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					zombiehorse = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Same skin setup, close-button layout and release as window 7, for liger.
		if(windowId == 20) 
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(liger.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - liger.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					liger = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + liger.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - liger.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					liger = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Same skin setup, close-button layout and release as window 7, for eyeworm.
		if(windowId == 21) 
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(eyeworm.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - eyeworm.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					eyeworm = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + eyeworm.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - eyeworm.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					eyeworm = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}

		if(windowId == 22)
		{
			// The taming window is 550 by 500 scaled units, centred like the stat windows, with
			// its own 33 and 7 pixel nudges for widths 854 and 800.
			windowHeight = (int)(500 * ScreenDrawer.scale);
			windowWidth = (int)(550 * ScreenDrawer.scale);
			windowButtonX = (ScreenDrawer.w - windowWidth) / 2;
			windowButtonY = (int)((ScreenDrawer.h - windowHeight - 50 * ScreenDrawer.scale) / 2);
			if(ScreenDrawer.w == 854)
				windowButtonX -= 33;
			if(ScreenDrawer.w == 800)
				windowButtonX -= 7;
			// Taming costs 10000 + nowHorseId * 10000, so index 0 pays 10000 and index 2 pays
			// 30000. The same formula builds the label, the coin check and the charge.
			string hitButton = "花费" + (10000 + nowHorseId * 10000) + "金币提升驯服度";
			if(!isMaxWindowLevel && GUI.Button(new Rect(windowButtonX - windowWidth / 2 + 83 * ScreenDrawer.scale, windowHeight - 58 * ScreenDrawer.scale, 412 * ScreenDrawer.scale, 65 * ScreenDrawer.scale), hitButton))
			{
				// A horse whose Game.buyHorse entry is 0 or less goes to window 9 and is not
				// charged.
				if(Game.buyHorse[nowHorseId] <= 0)
					openWindow(9, WM_BACK);
				else
				{
					// Short on coins: this window closes, spanishhorse is released and unused
					// assets are unloaded before window 4 opens.
					if(Game.myMoney - (10000 + nowHorseId * 10000) < 0)
					{
						showWindow = false;
						spanishhorse = null;
						Resources.UnloadUnusedAssets();
						openWindow(4, WM_BACK);
					}
					else 
					{
						// If taming already equals its maximum, only a message is shown and
						// nothing is charged. Otherwise one purchase sets taming straight to the
						// maximum, and it is saved under a key built from the 1-based horse
						// number, such as my1horsetame for index 0.
						if(Game.horsetame[nowHorseId] == Game.horsetame_max[nowHorseId])
							showHit("此属性当前无需提升");
						else
						{
							Game.myMoney -= 10000 + nowHorseId * 10000;
							Game.horsetame[nowHorseId] = Game.horsetame_max[nowHorseId];
							PlayerPrefs.SetInt("my" + (nowHorseId + 1) + "horsetame", Game.horsetame[nowHorseId]);
							showHit(txts[209]);
							// Coins are saved on their own in PlayerPrefs here; buytime2 is set
							// and the window closes once the purchase is stored.
							PlayerPrefs.SetInt("myMoney", Game.myMoney);
							showWindow = false;
							spanishhorse = null;
							buytime2 = true;
							Resources.UnloadUnusedAssets();
						}
					}
				}
			}
		}

		// Same skin setup, close-button layout and release as window 7, for horse7.
		if(windowId == 26)
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(horse7.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - horse7.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					horse7 = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + horse7.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - horse7.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					horse7 = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Same skin setup, close-button layout and release as window 7, for horse8.
		if(windowId == 27)
		{
			if(ScreenDrawer.w < 500)
			{
				GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				int w = 16;
				Vector2 v = hosre_skin2.window.contentOffset;
				v.y = w;
				hosre_skin2.window.contentOffset = v;
			}
			else
			{
				GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				int w = 32;
				Vector2 v = hosre_skin3.window.contentOffset;
				v.y = w;
				hosre_skin3.window.contentOffset = v;
			}
			if(ScreenDrawer.w > 960) 
			{
				if(!isMaxWindowLevel && GUI.Button(new Rect(horse8.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, (ScreenDrawer.h - horse8.height * ScreenDrawer.scale * 0.8f) / 2 - 130 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					horse8 = null;
					Resources.UnloadUnusedAssets();
				}
			}
			else 
			{
				if(ScreenDrawer.w == 480)
				{
					nexusX = -10;
					nexusY = 20;
				}
				// As in the other picture windows, a click nulls horse8 and unloads unused assets,
				// so the texture has to be loaded again before window 27 is drawn.
				if(!isMaxWindowLevel && GUI.Button(new Rect(nexusX + horse8.width * ScreenDrawer.scale * 0.8f - 90 * ScreenDrawer.scale, nexusY + (ScreenDrawer.h - horse8.height * ScreenDrawer.scale * 0.8f) / 2 - 90 * ScreenDrawer.scale, close.width * ScreenDrawer.scale, close.height * ScreenDrawer.scale), close))
				{
					buttonAudio();
					showWindow = false;
					horse8 = null;
					Resources.UnloadUnusedAssets();
				}
			}
		}
	}
}
