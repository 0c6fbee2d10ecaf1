/*
 * Draws the race screen's immediate-mode GUI on every OnGUI call. Outside the race state it hands
 * off to gambleOnGUI. In the race state it paints the progress bar with runner icons, the control
 * and power gauges, the start countdown, and the money, food, timer and distance HUD. Once the
 * race is over it slides in a result panel with next-stage, retry, gift and home buttons, and it
 * draws a pause overlay on top. Fields such as readyTimes, moveTimes, overTimes and runTimes
 * persist between calls and step forward on each call to drive these animations. Button handlers
 * write to MainScene statics and PlayerPrefs and then reload scene 0, or they reset the runners
 * and call runStage to replay the stage.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class Game : MonoBehaviour
{
  /// <summary>
  /// Unity calls OnGUI once for each GUI event (layout, input and repaint), so every counter
  /// advanced here moves once per call, not once per rendered frame. Buttons are evaluated on every
  /// call so GUI.Button can see clicks, while the number strings are drawn only on repaint.
  /// </summary>
  public virtual void OnGUI()
  {
    // These locals are recalculated on each call. Anything that has to survive to the next call is
    // kept in fields instead.
    int barX;
    int playerBarX;

    int playerLane;
    int buttonShiftX, homeShiftX;
    float x;
    int minutes, seconds;
    string minutesText, secondsText;
    float retryShiftX;

    int giftX, giftY, retryX, retryY, homeX, homeY;

    float runnerBarX;

    int fundsCheck;
    GameObject fbObj;
    int homeOffsetX, homeOffsetY;
    int giftbuy, fails;
    Vector3 pos;

    if (curState == STATE_RACE)
    {
      // In the race state nothing is drawn until both hInited and gInited are true. Every other
      // state is handled entirely by gambleOnGUI, and none of the race drawing below runs.
      if (!hInited || !gInited)
      {
        return;
      }
    }
    else
    {
      gambleOnGUI();
      return;
    }

    // Widths over 500 use the large layout with unscaled pixel offsets. Narrower screens use the
    // small assets, and every offset is multiplied by ScreenDrawer.scale.
    if (ScreenDrawer.w > 500)
    {
      // The skin chosen here applies to every label and button drawn later in this call, including
      // the result and pause buttons. This gives the two layouts different button styling.
      GUI.skin = horse_skin;
      // The pause icon sits 5 px from the right edge and 130 px down. It is only drawn here, and
      // this method never tests it for clicks.
      ScreenDrawer.drawImage(pauseImg, ScreenDrawer.w - pauseImg.width - 5, 130);

      // Centers the 540 px progress bar. On a 960 px screen barX is 210.
      barX = (Screen.width - 540) / 2;

      // A 540 × 35 bar with its top 45 px above the bottom edge. The runner icons below are
      // positioned relative to barX.
      GUI.DrawTexture(new Rect(barX, Screen.height - 45, 540, 35), barImg);
      // Shows text entry 156 followed by the stage number, in a 180-px-wide label centered
      // horizontally.
      GUI.Label(new Rect((ScreenDrawer.w - 180) / 2, ScreenDrawer.h - 40, 180, 36), MainScene.txts[156] + hStage);

      // Turns the player's x coordinate into a lane index with (x + 6) / 2. For example, x = 0
      // gives lane 3, x = −6 gives lane 0 and x = 4 gives lane 5.
      playerLane = UnityBuiltins.parseInt((hHorse[0].position.x + 6) / 2);
      // Any lane index of H_MAX − 1 or more is replaced by 5. The index is then only used to pick
      // which loop pass draws the player icon.
      if (playerLane >= H_MAX - 1)
      {
        playerLane = 5;
      }

      // Index 0 of hHorse is the player and the other indices are the opponents. Each pass places
      // one icon along the bar.
      for (int k = 0; k < H_MAX; k++)
      {
        // Progress maps z from 0 to RaceM onto 0 to 490 bar pixels and truncates to an int. With
        // RaceM = 1000 and z = 500 the offset is 245. The cap of 490 keeps an icon inside the bar
        // once a runner passes RaceM. The player value comes out the same on every pass.
        playerBarX = (int)(hHorse[0].position.z / RaceM * 1.0f * 490);
        runnerBarX = (int)(hHorse[k].position.z / RaceM * 1.0f * 490);
        if (playerBarX > 490)
          playerBarX = 490;

        if (runnerBarX > 490)
          runnerBarX = 490;

        // The player icon is drawn at the player's own progress, but only in the loop pass whose
        // index equals playerLane. Each pass also shifts the icon by k * 2 px right and k * 3 px
        // down.
        if (k == playerLane)
        {
          GUI.DrawTexture(new Rect(barX + playerBarX + k * 2 + 8, Screen.height - 75 + k * 3 + 10, 42, 39), hicon1Img);
        }


        // Opponents get hicon2Img at their own progress. Runner 0 never gets this icon, so the
        // player appears only once, as hicon1Img. The k × 2 and k × 3 offsets stagger icons that
        // would otherwise overlap.
        if (k != 0)
        {
          // Worked example: with barX = 210, k = 2 and runnerBarX = 245, the icon's left edge is
          // 210 + 245 + 4 + 8 = 467 and its top is Screen.height − 75 + 6 + 10 = Screen.height −
          // 59.
          GUI.DrawTexture(new Rect(barX + runnerBarX + k * 2 + 8, Screen.height - 75 + k * 3 + 10, 42, 39), hicon2Img);
        }
      }
    }
    else
    {
      GUI.skin = horse_skin1;
      // Same placement as the large layout, but each margin is multiplied by scale and the pause
      // icon sits 150 scaled units down instead of 130 px.
      ScreenDrawer.drawImage1(pauseImg, (int)(ScreenDrawer.w - pauseImg.width * ScreenDrawer.scale - 5 * ScreenDrawer.scale), (int)(150 * ScreenDrawer.scale));

      // Centers a 540-unit bar after scaling. On a 480-px-wide screen with scale 0.5 the bar is
      // 270 px wide and barX = (480 − 270) / 2 = 105.
      barX = (int)((Screen.width - 540 * ScreenDrawer.scale) / 2);

      GUI.DrawTexture(new Rect(barX, Screen.height - 45 * ScreenDrawer.scale, 540 * ScreenDrawer.scale, 35 * ScreenDrawer.scale), barImg);
      // Only the label's height stays at an unscaled 36 px; its position and width scale.
      GUI.Label(new Rect((ScreenDrawer.w - 180 * ScreenDrawer.scale) / 2, ScreenDrawer.h - 47 * ScreenDrawer.scale, 180 * ScreenDrawer.scale, 36), MainScene.txts[156] + hStage);

      // Same lane and progress mapping as the large layout, but with every offset scaled by
      // ScreenDrawer.scale.
      playerLane = UnityBuiltins.parseInt((hHorse[0].position.x + 6) / 2);
      if (playerLane >= H_MAX - 1)
      {
        playerLane = 5;
      }

      for (int k = 0; k < H_MAX; k++)
      {
        // Progress is still computed in the 0–490 range and only multiplied by scale at draw time.
        // A runner at the cap therefore lands at 490 × scale past barX.
        playerBarX = (int)(hHorse[0].position.z / RaceM * 1.0f * 490);
        runnerBarX = (int)(hHorse[k].position.z / RaceM * 1.0f * 490);
        if (playerBarX > 490)
          playerBarX = 490;

        if (runnerBarX > 490)
          runnerBarX = 490;

        if (k == playerLane)
        {
          GUI.DrawTexture(new Rect(barX + playerBarX * ScreenDrawer.scale + k * 2 * ScreenDrawer.scale + 8 * ScreenDrawer.scale, Screen.height - 75 * ScreenDrawer.scale + k * 3 * ScreenDrawer.scale + 10 * ScreenDrawer.scale, 42 * ScreenDrawer.scale, 39 * ScreenDrawer.scale), hicon1Img);
        }


        if (k != 0)
        {
          GUI.DrawTexture(new Rect(barX + runnerBarX * ScreenDrawer.scale + k * 2 * ScreenDrawer.scale + 8 * ScreenDrawer.scale, Screen.height - 75 * ScreenDrawer.scale + k * 3 * ScreenDrawer.scale + 10 * ScreenDrawer.scale, 42 * ScreenDrawer.scale, 39 * ScreenDrawer.scale), hicon2Img);
        }
      }
    }

    // Draws the control strip and the rush button as tiles. The control tile is one fifth of
    // ctrlImg's width, chosen by ctrlFid, and the rush tile is half of rushImg's width, chosen by
    // rushFid.
    if (ScreenDrawer.w > 500)
    {
      ScreenDrawer.drawTile(ctrlImg, 40, ScreenDrawer.h - ctrlImg.height - 20, ctrlImg.width / 5, ctrlImg.height, ctrlFid);
      ScreenDrawer.drawTile(rushImg, ScreenDrawer.w - rushImg.width / 2 - 23, ScreenDrawer.h - rushImg.height - 32, rushImg.width / 2, rushImg.height, rushFid);
    }
    else
    {
      // The small layout uses ctrlImg1 and rushImg1. Tile sizes come straight from those textures,
      // while the margins from the edges are scaled.
      ScreenDrawer.drawTile(ctrlImg1, (int)(40 * ScreenDrawer.scale), (int)(ScreenDrawer.h - ctrlImg1.height - 20 * ScreenDrawer.scale), ctrlImg1.width / 5, ctrlImg1.height, ctrlFid);
      ScreenDrawer.drawTile(rushImg1, (int)(ScreenDrawer.w - rushImg1.width / 2 - 30 * ScreenDrawer.scale), (int)(ScreenDrawer.h - rushImg1.height - 40 * ScreenDrawer.scale), rushImg1.width / 2, rushImg1.height, rushFid);
    }

    // The countdown only advances while the game is not paused. moveTimes, updated in the
    // countdown block below, is not gated by isPause and keeps changing.
    if (!isPause)
      readyTimes++;

    // 操作按钮
    if (ScreenDrawer.w > 960)
    {
      // 力度
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg.width / 2 - 63 * ScreenDrawer.scale, ScreenDrawer.h - rushImg.height - 72 * ScreenDrawer.scale, power36Img[0].width * ScreenDrawer.scale, power36Img[0].height * ScreenDrawer.scale), power36Img[(int)(hPower[0] / 3.0f)]);
      // The gauge frame and the number image both use the index hPower[0] / 3, truncated. Power 36
      // picks index 12, 30 picks 10 and 0 picks 0, so both arrays are indexed up to 12 when power
      // is at its maximum of 36.
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg.width / 2 + 75 * ScreenDrawer.scale, ScreenDrawer.h - rushImg.height - 126 * ScreenDrawer.scale, powerImgNum[0].width * ScreenDrawer.scale, powerImgNum[0].height * ScreenDrawer.scale), powerImgNum[(int)(hPower[0] / 3.0f)]);
    }
    else if (ScreenDrawer.w > 500)
    {
      // Same two images as on the widest screens. Only the gauge's offsets differ (−61/−71 instead
      // of −63/−72), and rushImg's unscaled size is still used as the anchor.
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg.width / 2 - 61 * ScreenDrawer.scale, ScreenDrawer.h - rushImg.height - 71 * ScreenDrawer.scale, power36Img[0].width * ScreenDrawer.scale, power36Img[0].height * ScreenDrawer.scale), power36Img[(int)(hPower[0] / 3.0f)]);
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg.width / 2 + 75 * ScreenDrawer.scale, ScreenDrawer.h - rushImg.height - 126 * ScreenDrawer.scale, powerImgNum[0].width * ScreenDrawer.scale, powerImgNum[0].height * ScreenDrawer.scale), powerImgNum[(int)(hPower[0] / 3.0f)]);
    }
    else
    {
      // The small layout anchors the gauge to rushImg1, the texture actually drawn for the rush
      // button on these screens.
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg1.width / 2 - 60 * ScreenDrawer.scale, ScreenDrawer.h - rushImg1.height - 71 * ScreenDrawer.scale, power36Img[0].width * ScreenDrawer.scale, power36Img[0].height * ScreenDrawer.scale), power36Img[(int)(hPower[0] / 3.0f)]);
      GUI.DrawTexture(new Rect(ScreenDrawer.w - rushImg1.width / 2 + 75 * ScreenDrawer.scale, ScreenDrawer.h - rushImg1.height - 126 * ScreenDrawer.scale, powerImgNum[0].width * ScreenDrawer.scale, powerImgNum[0].height * ScreenDrawer.scale), powerImgNum[(int)(hPower[0] / 3.0f)]);
    }

    // The countdown shows five images, each for an equal window of RTMAX / 5 calls. With RTMAX =
    // 250 the windows are 0–49, 50–99, 100–149, 150–199 and 200–249. If RTMAX is not a multiple of
    // 5, the last few calls before RTMAX fall in no window and draw nothing.
    if (readyTimes < RTMAX)
    {
      // Drawbutton1 and Drawbutton2 are shown only while fireup is set. The go window clears
      // fireup when the race starts.
      if (fireup)
      {
        Drawbutton1();
        Drawbutton2();
      }

      // moveTimes raises the current image from the bottom, since its top is drawn at
      // Screen.height − moveTimes × scale. It grows by 30 × gameSpeed per call, but only 1 ×
      // gameSpeed inside the band from Screen.height / 2 to Screen.height / 2 + 50, which makes
      // the image linger near mid-screen. With height 640 and speed 1 it goes 0, 30, …, 330, then
      // creeps to 371, then jumps by 30 again.
      if (moveTimes >= Screen.height / 2 && moveTimes <= Screen.height / 2 + 50)
      {
        moveTimes = (int)(moveTimes + 1 * gameSpeed);
      }
      else
      {
        moveTimes = (int)(moveTimes + 30 * gameSpeed);
      }

      if (readyTimes >= 0 && readyTimes < RTMAX / 5 * 1)
      {
        // All five countdown images are centered using readyImg's width and stretched to 185 × 80
        // scaled units, so they share one footprint.
        GUI.DrawTexture(new Rect((Screen.width - readyImg.width * ScreenDrawer.scale) / 2, Screen.height - moveTimes * ScreenDrawer.scale, 185 * ScreenDrawer.scale, 80 * ScreenDrawer.scale), readyImg);
        if (readyTimes == RTMAX / 5 * 1 - 1)
        {
          // On the last call of each window moveTimes goes back to 0, so the next image starts its
          // rise from the bottom of the screen.
          moveTimes = 0;
        }
      }
      else if (readyTimes >= RTMAX / 5 * 1 && readyTimes < RTMAX / 5 * 2)
      {
        GUI.DrawTexture(new Rect((Screen.width - readyImg.width * ScreenDrawer.scale) / 2, Screen.height - moveTimes * ScreenDrawer.scale, 185 * ScreenDrawer.scale, 80 * ScreenDrawer.scale), oneImg);
        if (readyTimes == RTMAX / 5 * 2 - 1)
        {
          moveTimes = 0;
        }
      }
      else if (readyTimes >= RTMAX / 5 * 2 && readyTimes < RTMAX / 5 * 3)
      {
        GUI.DrawTexture(new Rect((Screen.width - readyImg.width * ScreenDrawer.scale) / 2, Screen.height - moveTimes * ScreenDrawer.scale, 185 * ScreenDrawer.scale, 80 * ScreenDrawer.scale), twoImg);
        if (readyTimes == RTMAX / 5 * 3 - 1)
        {
          moveTimes = 0;
        }
      }
      else if (readyTimes >= RTMAX / 5 * 3 && readyTimes < RTMAX / 5 * 4)
      {
        GUI.DrawTexture(new Rect((Screen.width - readyImg.width * ScreenDrawer.scale) / 2, Screen.height - moveTimes * ScreenDrawer.scale, 185 * ScreenDrawer.scale, 80 * ScreenDrawer.scale), threeImg);
        if (readyTimes == RTMAX / 5 * 4 - 1)
        {
          moveTimes = 0;
        }
      }
      else if (readyTimes >= RTMAX / 5 * 4 && readyTimes < RTMAX / 5 * 5)
      {
        GUI.DrawTexture(new Rect((Screen.width - readyImg.width * ScreenDrawer.scale) / 2, Screen.height - moveTimes * ScreenDrawer.scale, 185 * ScreenDrawer.scale, 80 * ScreenDrawer.scale), goImg);
        // The gStart guard makes this run on only the first call of the go window. It starts every
        // runner, hides the fire buttons and records startTime, which the HUD clock measures from.
        if (!gStart)
        {
          gStart = true;
          fireup = false;

          setAllHorsePlay(true);
          startTime = k_getTimestamp();
        }
        if (readyTimes == RTMAX - 1)
        {
          moveTimes = 0;
        }
      }

    }

    // 已经操作过并获得力度
    if (hPower[0] >= 30 && hPower[0] <= 36)
    {
      // The power read-out has three bands. Values 30–36 show hsImg at the top right, 12–29 call
      // Drawhs1 and 0–11 call Drawhs2. A value outside 0–36 draws nothing here.
      GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), hsImg);
    }
    if (hPower[0] >= 12 && hPower[0] < 30)
    {
      Drawhs1();
    }
    if (hPower[0] >= 0 && hPower[0] < 12)
    {
      Drawhs2();
    }

    // The top-left panel sits behind the clock and the distance counter drawn below.
    GUI.DrawTexture(new Rect(10 * ScreenDrawer.scale, 15 * ScreenDrawer.scale, 250 * ScreenDrawer.scale, 110 * ScreenDrawer.scale), tdImg);
    // Only the repaint pass draws the money, food, clock and distance numbers. Layout and input
    // calls skip this block.
    if (Event.current.type == EventType.Repaint)
    {

      // x centers a 400-unit band holding money on the left and food on the right. In the large
      // layout the money icon, its digits, the food icon and its digits sit at x, x + 50, x + 240
      // and x + 290, all in unscaled pixels.
      x = (Screen.width - 400 * ScreenDrawer.scale) / 2;
      if (ScreenDrawer.w > 500)
      {
        ScreenDrawer.drawImage(dollerImg, (int)x, 20);
        ScreenDrawer.drawNumberString(num1Img, (int)(x + 50), 28, myMoney + "", -2);

        ScreenDrawer.drawImage(foodImg, (int)(x + 240), 20);
        ScreenDrawer.drawNumberString(num1Img, (int)(x + 290), 28, myFood + "", -2);
      } else
      {
        // The small layout moves the food group to x + 300 × scale and uses the smaller digit set.
        // Every offset here is scaled.
        ScreenDrawer.drawImage1(dollerImg, (int)x, (int)(20 * ScreenDrawer.scale));
        ScreenDrawer.drawNumberString(num1Imgsmall, (int)(x + 50 * ScreenDrawer.scale), (int)(28 * ScreenDrawer.scale), myMoney + "", -2);

        ScreenDrawer.drawImage1(foodImg, (int)(x + 300 * ScreenDrawer.scale), (int)(20 * ScreenDrawer.scale));
        ScreenDrawer.drawNumberString(num1Imgsmall, (int)(x + 350 * ScreenDrawer.scale), (int)(28 * ScreenDrawer.scale), myFood + "", -2);
      }

      // The timestamp difference is treated as seconds. For example, 125 s gives minutes = 2 and
      // seconds = 5, shown as "02" and "05".
      minutes = (k_getTimestamp() - startTime) / 60;
      // seconds is whatever remains after whole minutes are removed, so it stays between 0 and 59
      // for a non-negative elapsed time.
      seconds = k_getTimestamp() - startTime - minutes * 60;


      // While the race runs, mmTemp and ssTemp follow the live clock. They stop updating once
      // gOver is set, so they keep the finish time. Before the start the live values are forced to
      // 0 and show as 00:00.
      if (gStart && !gOver)
      {
        mmTemp = minutes;
        ssTemp = seconds;
      }
      if (!gStart || gOver)
      {
        minutes = 0;
        seconds = 0;
      }

      minutesText = minutes + "";
      secondsText = seconds + "";

      if (gOver)
      {
        minutesText = mmTemp + "";
        secondsText = ssTemp + "";
      }

      // Pads single-digit values to two digits, so 5 becomes "05". Values of 10 or more are left
      // as they are, so 125 minutes shows as "125".
      if (gOver)
      {
        if (mmTemp < 10)
          minutesText = "0" + mmTemp;
        if (ssTemp < 10)
          secondsText = "0" + ssTemp;
      }
      else
      {
        if (minutes < 10)
          minutesText = "0" + minutes;
        if (seconds < 10)
          secondsText = "0" + seconds;
      }

      // x is reused to hold the player's distance covered, for the remaining-distance read-out.
      x = hHorse[0].position.z;

      if (ScreenDrawer.w > 500)
      {
        // The large layout mixes scaled positions with small unscaled pixel nudges (−12, −4, −1).
        // The small layout uses plain scaled positions.
        ScreenDrawer.drawNumberString(num2Img, (int)(130 * ScreenDrawer.scale - 12), (int)(35 * ScreenDrawer.scale - 1), minutesText, -2);
        ScreenDrawer.drawNumberString(num2Img, (int)(190 * ScreenDrawer.scale - 4), (int)(35 * ScreenDrawer.scale - 1), secondsText + "", -2);

        ScreenDrawer.drawImage(mhImg, (int)(4 + 173 * ScreenDrawer.scale - 8), (int)(35 * ScreenDrawer.scale - 1));
        // hStage is 1-based, so the current stage's length is hStageM[hStage − 1]. Capping x at
        // that length keeps the remaining distance from going negative. For example, a length of
        // 1000 with z = 640 shows 360.
        if (x > hStageM[hStage - 1])
          x = hStageM[hStage - 1];
        ScreenDrawer.drawNumberString(num3Img, (int)(130 * ScreenDrawer.scale - 8), (int)(78 * ScreenDrawer.scale - 1), UnityBuiltins.parseInt(hStageM[hStage - 1] - x) + "", -2);
      }
      else
      {
        ScreenDrawer.drawNumberString(num2Imgsmall, (int)(130 * ScreenDrawer.scale), (int)(35 * ScreenDrawer.scale), minutesText, -2);
        ScreenDrawer.drawNumberString(num2Imgsmall, (int)(190 * ScreenDrawer.scale), (int)(35 * ScreenDrawer.scale), secondsText + "", -2);

        ScreenDrawer.drawImage1(mhImg, (int)(173 * ScreenDrawer.scale), (int)(35 * ScreenDrawer.scale));
        if (x > hStageM[hStage - 1])
          x = hStageM[hStage - 1];
        ScreenDrawer.drawNumberString(num3Imgsmall, (int)(130 * ScreenDrawer.scale), (int)(78 * ScreenDrawer.scale), UnityBuiltins.parseInt(hStageM[hStage - 1] - x) + "", -2);
      }
    }

    if (gOver)
    {
      // The result sequence only runs once the player's z is beyond 100. Otherwise nothing further
      // is drawn for the finished race.
      if (!(hHorse[0].position.z <= 100))
      {
        // An empty box 50 scaled units larger than the screen on every side shades everything
        // drawn so far.
        GUI.Box(new Rect((float)(-50 * ScreenDrawer.scale), (float)(-50 * ScreenDrawer.scale), (float)(ScreenDrawer.w + 100 * ScreenDrawer.scale), (float)(ScreenDrawer.h + 100 * ScreenDrawer.scale)), "");

        x = (Screen.width - resultImg.width * ScreenDrawer.scale) / 2;
        float resulty = (Screen.height - resultImg.height * ScreenDrawer.scale) / 2;
        // In the first phase finishImg rises from the bottom, with its top at Screen.height −
        // overTimes. It steps by 20 × gameSpeed, but by only 1 inside the band from Screen.height
        // / 2 − 40 to Screen.height / 2 + 20, and this phase ends once overTimes reaches
        // Screen.height.
        if (overTimes < Screen.height)
        {
          if (overTimes >= Screen.height / 2 - 40 && overTimes <= Screen.height / 2 + 20)
          {
            overTimes++;
          }
          else
          {
            overTimes = (int)(overTimes + 20 * gameSpeed);
          }
          if (ScreenDrawer.w > 500)
          {
            ScreenDrawer.drawImage(finishImg, (Screen.width - finishImg.width) / 2, (Screen.height - overTimes));
          }
          else
          {
            ScreenDrawer.drawImage1(finishImg, (int)((Screen.width - finishImg.width * ScreenDrawer.scale) / 2), (int)((Screen.height - overTimes * ScreenDrawer.scale)));
          }
        }
        else
        {
          // Second phase: the panel slides up from below as overTimes keeps growing. It stops 50 *
          // ScreenDrawer.scale above the vertically centered position.
          overTimes = (int)(overTimes + 20 * gameSpeed);
          // Worked example with scale 1, height 640 and a 400-px-high panel: the centered top is
          // 120. At overTimes = 660 the top is 120 + 640 − 20 = 740, below the screen. It then
          // climbs 20 px per call until the clamp stops it at 70, which happens at overTimes =
          // 1330.
          resulty += Screen.height - (overTimes * ScreenDrawer.scale - Screen.height);
          if (resulty < (Screen.height - resultImg.height * ScreenDrawer.scale) / 2 - 50 * ScreenDrawer.scale)
            resulty = (Screen.height - resultImg.height * ScreenDrawer.scale) / 2 - 50 * ScreenDrawer.scale;
          if (ScreenDrawer.w > 500)
          {
            // hMySort is the player's 1-based finishing place. Places above 3 use the resultImg1
            // panel, and places 1 to 3 use resultImg. The large layout shifts the whole panel 60
            // px left.
            if (hMySort > 3)
            {
              ScreenDrawer.drawImage(resultImg1, (int)(x - 60), (int)resulty);
            }
            else
            {
              ScreenDrawer.drawImage(resultImg, (int)(x - 60), (int)resulty);
            }
            // Shows the money and points earned, 118 and 345 units from the panel's left edge and
            // 224 units down.
            ScreenDrawer.drawNumberString(num1Img, (int)(x + 118 - 60), (int)(resulty + 224), getMoney + "", -2);
            ScreenDrawer.drawNumberString(num1Img, (int)(x + 345 - 60), (int)(resulty + 224), getPts + "", -2);
            // The placing image is looked up with hMySort − 1, so place 1 reads sortImg[0].
            ScreenDrawer.drawImage(sortImg[hMySort - 1], (int)(40 + x + (resultImg.width - 320) / 2 - 60), (int)(resulty + 75));
          }
          else
          {
            if (hMySort > 3)
            {
              ScreenDrawer.drawImage1(resultImg1, (int)x, (int)resulty);
            }
            else
            {
              ScreenDrawer.drawImage1(resultImg, (int)x, (int)resulty);
            }
            ScreenDrawer.drawNumberString(num1Imgsmall, (int)(x + 118 * ScreenDrawer.scale), (int)(resulty + 224 * ScreenDrawer.scale), getMoney + "", -2);
            ScreenDrawer.drawNumberString(num1Imgsmall, (int)(x + 345 * ScreenDrawer.scale), (int)(resulty + 224 * ScreenDrawer.scale), getPts + "", -2);
            ScreenDrawer.drawImage1(sortImg[hMySort - 1], (int)(20 + x + (resultImg.width * ScreenDrawer.scale - 320 * ScreenDrawer.scale) / 2), (int)(resulty + 75 * ScreenDrawer.scale));
          }

          if (hMySort > 3)
          {
            if (ScreenDrawer.w > 500)
              ScreenDrawer.drawImage(failedImg, (int)(x + (resultImg.width - failedImg.width) / 2 - 60), (int)(resulty + 130));
            else
              ScreenDrawer.drawImage1(failedImg, (int)(x + (resultImg.width - failedImg.width) / 2 * ScreenDrawer.scale), (int)(resulty + 130 * ScreenDrawer.scale));
          }
          else
          {
            if (ScreenDrawer.w > 500)
            {
              // Places 1 to 3 draw one 110 × 100 tile of winsImg, chosen by hMySort − 1, so frames
              // 0 to 2 are used.
              ScreenDrawer.drawTile(winsImg, (int)(x + (resultImg.width - 110) / 2 - 60), (int)(resulty + 125), 110, 100, hMySort - 1);
            }
            else
            {
              ScreenDrawer.drawTile(winsImg1, (int)(x + (resultImg.width * ScreenDrawer.scale - 110 * ScreenDrawer.scale) / 2), (int)(resulty + 125 * ScreenDrawer.scale), (int)(110 * ScreenDrawer.scale), (int)(100 * ScreenDrawer.scale), hMySort - 1);
            }
          }

          // racewin is set again on every call of this phase. The next-stage test below reads it
          // in the same call.
          if (hMySort > 3)
          {
            racewin = false;
          }
          else
          {
            racewin = true;
          }

          if (hMySort > 3)
          {
            // A loss on stage 5 or lower adds one to the "failstime" PlayerPrefs count. The
            // addfails flag keeps the many OnGUI calls of one result screen from counting it more
            // than once.
            if (hStage <= 5)
            {
              if (!addfails)
              {
                failstime = PlayerPrefs.GetInt("failstime") + 1;
                PlayerPrefs.SetInt("failstime", failstime);
                addfails = true;
              }
            }
          }

          // These locals hold the offsets of the retry and home buttons. They are set
          // differently depending on whether a next-stage button is shown.
          buttonShiftX = 0;
          retryShiftX = 0;
          homeOffsetX = 0;
          homeOffsetY = 0;

          // The next-stage button appears only after a win, and only if the current stage is below
          // both openStage and H_STAGE_MAX.
          if (hStage < openStage && hStage < H_STAGE_MAX && racewin)
          {
            // Screens 800 or more wide place the button relative to the panel. Narrower screens
            // align it with the panel's left edge, and only that variant also sends
            // LogWinScoreEvent with the placing.
            if (ScreenDrawer.w >= 800)
            {
              if (GUI.Button(new Rect(x + buttonShiftX * ScreenDrawer.scale + 80 * ScreenDrawer.scale - 100, resulty + resultImg.height * ScreenDrawer.scale + 20 + 20 * ScreenDrawer.scale, 200 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[119]))
              {
                Debug.LogError("hihi");
                buttonAudio();
                // With starslevel 0 the selected stage goes up by one but never past 14, so 13
                // becomes 14 and 14 stays 14. With starslevel 1 it goes up with no cap, and with
                // any other value it does not change.
                if (starslevel == 0)
                {
                  if (MainScene.stageSelect >= 14)
                    MainScene.stageSelect = 14;
                  else
                    MainScene.stageSelect++;
                }
                else if (starslevel == 1)
                {
                  MainScene.stageSelect++;
                }

                // Setting runTimes starts the countdown at the end of this method. It falls to 499
                // in this call and to 498 on the next call, which loads scene 0.
                runTimes = 500;
              }
            }
            else
            {
              if (GUI.Button(new Rect((Screen.width - resultImg.width * ScreenDrawer.scale) / 2,
                                      resulty + resultImg.height * ScreenDrawer.scale + 20 * ScreenDrawer.scale - 10, 200 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[119]))
              {
                Debug.LogError("hihi");

                fbObj = GameObject.Find("FacebookAnalytics");
                fbObj.SendMessage("LogWinScoreEvent", hMySort);
                buttonAudio();
                if (starslevel == 0)
                {
                  if (MainScene.stageSelect >= 14)
                    MainScene.stageSelect = 14;
                  else
                    MainScene.stageSelect++;
                }
                else if (starslevel == 1)
                {
                  MainScene.stageSelect++;
                }

                runTimes = 500;
              }
            }

            // After a win the retry button sits 240 units across and the home button shifts down
            // by 70 * ScreenDrawer.scale.
            retryShiftX = 240;
            homeOffsetX = (int)(buttonShiftX * ScreenDrawer.scale + 140 * ScreenDrawer.scale);
            homeOffsetY = (int)(70 * ScreenDrawer.scale);
          }
          else
          {
            // When no next-stage button is shown, the home button moves up to the retry row (no
            // vertical offset) and only 20 scaled units across.
            retryShiftX = 240;
            homeOffsetX = (int)(buttonShiftX * ScreenDrawer.scale + 20 * ScreenDrawer.scale);
            homeOffsetY = (int)(0 * ScreenDrawer.scale);

            // The gift button needs all three conditions: the "giftbuy" preference is 0, at least
            // 3 recorded fails, and a selected stage below 5. For example, three losses on early
            // stages bring failstime to 3.
            giftbuy = PlayerPrefs.GetInt("giftbuy");
            if (giftbuy == 0)
            {
              fails = PlayerPrefs.GetInt("failstime");
              if (fails >= 3)
              {
                if (MainScene.stageSelect < 5)
                {
                  giftX = 0;
                  giftY = 0;
                  // giftX and giftY are unscaled pixel nudges that depend only on whether the
                  // screen is at least 800 wide.
                  if (ScreenDrawer.w >= 800)
                  {
                    giftX = 40;
                    giftY = 20;
                  }
                  else
                  {
                    giftX = 60;
                    giftY = 0;
                  }
                  if (GUI.Button(new Rect(giftX + x + buttonShiftX * ScreenDrawer.scale + 60 * ScreenDrawer.scale - 60, giftY + resulty + resultImg.height * ScreenDrawer.scale + 90 * ScreenDrawer.scale, 350 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[121]))
                  {
                    Debug.LogError("hihi");

                    // Only starslevel 0 reacts to the gift button. It sets the stage-screen state,
                    // loads scene 0 and opens window 25 in declare mode through the static
                    // MainScene members.
                    if (starslevel == 0)
                    {
                      MainScene.state = MainScene.ST_STAGE;
                      Application.LoadLevel(0);
                      MainScene.openWindow(25, MainScene.WM_DECLARE);
                    }
                  }
                }
              }
            }
          }

          retryX = 0;
          retryY = 0;
          // Only a screen exactly 480 wide moves the retry button, by −15 and −30 px.
          if (ScreenDrawer.w == 480)
          {
            retryX = -15;
            retryY = -30;
          }

          // Worked example with scale 1 and x = 280: the retry button's left edge is 280 + 240 +
          // 60 + 30 − 40 = 570.
          if (GUI.Button(new Rect(retryX + x + retryShiftX * ScreenDrawer.scale + 60 * ScreenDrawer.scale + 30 - 40, retryY + resulty + resultImg.height * ScreenDrawer.scale + 20 + 20 * ScreenDrawer.scale, 200 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[120]))
          {
            Debug.LogError("hihi");

            // 消耗食物和代币
            fundsCheck = checkFoodAndMoney(hStage);
            // A positive check result replays the stage, −1 and −2 send the player back to the
            // menu, and any other result does nothing on this click.
            if (fundsCheck > 0)
            {
              // Character 4 resets every runner to its stored start, enables the Horse component
              // and meshes on tiger1 only, and hides the other characters' meshes. It then parks
              // horse1, mybug1 and horse1Man 100 units back in z and x from their stored spots,
              // moves jiangshi to an absolute −100 in z and x, and rewinds all runners.
              if (MainScene.nowHorseId == 4)
              {
                if (hHorse != null)
                {
                  for (int runner = 0; runner < H_MAX; runner++)
                  {
                    hHorse[runner].position = horseposition[runner];
                  }
                }

                tiger1.GetComponent("Horse").active = true;
                horse1.GetComponent("Horse").active = false;
                mybug1.GetComponent("Horse").active = false;
                hrchr1.GetComponent("Horse").active = false;
                drago1.GetComponent("Horse").active = false;


                foreach (SkinnedMeshRenderer skm in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = true;
                }

                foreach (SkinnedMeshRenderer skm in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in hrchr1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in drago1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                // Vector3 is a struct, so the axis change has to go through pos and be written
                // back to position.
                horse1.position = horseposition[0];
                pos = horse1.position;
                pos.z = pos.z - 100;
                horse1.position = pos;
                pos = horse1.position;
                pos.x = pos.x - 100;
                horse1.position = pos;

                mybug1.position = horseposition[0];
                pos = mybug1.position;
                pos.z = pos.z - 100;
                mybug1.position = pos;
                pos = mybug1.position;
                pos.x = pos.x - 100;
                mybug1.position = pos;

                horse1Man.position = horseman1position;
                pos = horse1Man.position;
                pos.z = pos.z - 100;
                horse1Man.position = pos;
                pos = horse1Man.position;
                pos.x = pos.x - 100;
                horse1Man.position = pos;

                jiangshi.position = jiangshiposition;
                pos = jiangshi.position;
                pos.z = -100;
                jiangshi.position = pos;
                pos = jiangshi.position;
                pos.x = -100;
                jiangshi.position = pos;

                setAllHorseRewind();
              }
              else if (MainScene.nowHorseId == 5)
              {
                // Character 5 does the same for mybug1. It also parks tiger1 at an absolute −100
                // in z and x and does not touch hrchr1 or drago1.
                if (hHorse != null)
                {
                  for (int runner = 0; runner < H_MAX; runner++)
                  {
                    hHorse[runner].position = horseposition[runner];
                  }
                }

                tiger1.GetComponent("Horse").active = false;
                horse1.GetComponent("Horse").active = false;
                mybug1.GetComponent("Horse").active = true;

                foreach (SkinnedMeshRenderer skm in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = true;
                }

                foreach (SkinnedMeshRenderer skm in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                horse1.position = horseposition[0];
                pos = horse1.position;
                pos.z = pos.z - 100;
                horse1.position = pos;
                pos = horse1.position;
                pos.x = pos.x - 100;
                horse1.position = pos;

                tiger1.position = horseposition[0];
                pos = tiger1.position;
                pos.z = -100;
                tiger1.position = pos;
                pos = tiger1.position;
                pos.x = -100;
                tiger1.position = pos;

                horse1Man.position = horseman1position;
                pos = horse1Man.position;
                pos.z = pos.z - 100;
                horse1Man.position = pos;
                pos = horse1Man.position;
                pos.x = pos.x - 100;
                horse1Man.position = pos;

                jiangshi.position = jiangshiposition;
                pos = jiangshi.position;
                pos.z = -100;
                jiangshi.position = pos;
                pos = jiangshi.position;
                pos.x = -100;
                jiangshi.position = pos;

                setAllHorseRewind();
              }
              else
              {
                // For any other character, horse1, its rider and jiangshi are made visible at
                // their stored positions. tiger1 and mybug1 are set to −100 on all three axes, so
                // both end at (−100, −100, −100) whatever their stored positions were.
                if (hHorse != null)
                {
                  for (int runner = 0; runner < H_MAX; runner++)
                  {
                    hHorse[runner].position = horseposition[runner];
                  }
                }

                tiger1.GetComponent("Horse").active = false;
                horse1.GetComponent("Horse").active = true;
                mybug1.GetComponent("Horse").active = false;

                foreach (SkinnedMeshRenderer skm in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = true;
                }

                foreach (SkinnedMeshRenderer skm in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = true;
                }

                foreach (SkinnedMeshRenderer skm in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = false;
                }

                foreach (SkinnedMeshRenderer skm in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                {
                  skm.active = true;
                }

                horse1Man.position = horseman1position;
                jiangshi.position = jiangshiposition;

                tiger1.position = tigerposition;
                pos = tiger1.position;
                pos.z = -100;
                tiger1.position = pos;
                pos = tiger1.position;
                pos.y = -100;
                tiger1.position = pos;
                pos = tiger1.position;
                pos.x = -100;
                tiger1.position = pos;

                mybug1.position = mybugposition;
                pos = mybug1.position;
                pos.y = -100;
                mybug1.position = pos;
                pos = mybug1.position;
                pos.z = -100;
                mybug1.position = pos;
                pos = mybug1.position;
                pos.x = -100;
                mybug1.position = pos;
                setAllHorseRewind();
              }

              // After any of the three branches the arrow is reset and power returns to its
              // maximum. LoadPowerImage then runs with that value, and runStage restarts the same
              // stage.
              arrow1.position = arrowposition1;
              hPower[0] = H_POWER_MAX; // 力度初始为36
              LoadPowerImage();
              runStage(hStage);

            }
            else if (fundsCheck == -1)
            { // your money not enough!	
              // Not enough money: starslevel selects whether scene 0 opens in the normal or the
              // alternate stage state. Both open window 11 in back-to-buy mode and reset
              // MainScene.startTimes.
              if (starslevel == 0)
              {
                MainScene.state = MainScene.ST_STAGE;
                Application.LoadLevel(0);
                MainScene.openWindow(11, MainScene.WM_BACKBUY);
                MainScene.startTimes = 0;
              }
              else if (starslevel == 1)
              {
                MainScene.state = MainScene.ST_STAGEPDL;
                Application.LoadLevel(0);
                MainScene.openWindow(11, MainScene.WM_BACKBUY);
                MainScene.startTimes = 0;
              }

            }
            else if (fundsCheck == -2)
            { // your food not enough!			
              // Not enough food follows the same path but opens window 18 in plain back mode.
              if (starslevel == 0)
              {
                MainScene.state = MainScene.ST_STAGE;
                Application.LoadLevel(0);
                MainScene.openWindow(18, MainScene.WM_BACK);
                MainScene.startTimes = 0;
              }
              else if (starslevel == 1)
              {
                MainScene.state = MainScene.ST_STAGEPDL;
                Application.LoadLevel(0);
                MainScene.openWindow(18, MainScene.WM_BACK);
                MainScene.startTimes = 0;
              }

            }
          }

          homeY = 0;
          homeX = 0;
          homeShiftX = 0;

          // Home-button nudges are unscaled. A screen exactly 480 wide moves it only vertically,
          // other widths also move it 15 − 60 px across, and a loss (place above 3) uses a
          // separate pair of offsets.
          if (ScreenDrawer.w == 480)
          {
            homeY = 15;
            homeShiftX = 0;
            if (hMySort > 3)
            {
              homeX = -26;
              homeY = -9;
            }
          }
          else
          {
            homeY = 30;
            homeX = 15;
            homeShiftX = 60;

            if (hMySort > 3)
            {
              homeX = -22;
              homeY = 18;
            }
          }

          // The home button's left edge adds homeOffsetX from the earlier branch. After a win with
          // a next stage at scale 1 on a non-480 screen this is x + 15 + 140 + 60 − 60 = x + 155.
          if (GUI.Button(new Rect(homeX + x + homeOffsetX + 60 * ScreenDrawer.scale - homeShiftX, homeY + resulty + resultImg.height * ScreenDrawer.scale + homeOffsetY + 20 * ScreenDrawer.scale, 200 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[117]))
          {
            buttonAudio();

            // The home button logs the placing and loads scene 0 straight away, without the
            // delayed label that the next-stage path shows.
            fbObj = GameObject.Find("FacebookAnalytics");
            fbObj.SendMessage("LogWinScoreEvent", hMySort);
            Application.LoadLevel(0);
          }
        }
      }
    }
    // The pause overlay is drawn last, so its shade and buttons sit on top of the HUD and any
    // result panel.
    if (isPause)
    {
      GUI.Box(new Rect(-50, -50, ScreenDrawer.w + 100, ScreenDrawer.h + 100), "");
      if (ScreenDrawer.w > 500)
      {
        // In the large layout the label's x uses an unscaled 150 while its width is scaled.
        GUI.Label(new Rect((ScreenDrawer.w - 150) / 2, ScreenDrawer.h / 2 - 50, 150 * ScreenDrawer.scale, 36), MainScene.txts[116]);

        // The two 150-unit buttons sit at the start and end of a 450-unit band centered on the
        // screen, with a 150-unit gap between them. The left one loads scene 0, and the right one
        // clears isPause so the countdown can resume.
        if (GUI.Button(new Rect((ScreenDrawer.w - 450 * ScreenDrawer.scale) / 2, ScreenDrawer.h / 2 + 20 * ScreenDrawer.scale, 150 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[117]))
        {
          Debug.LogError("hihi");
          buttonAudio();
          Application.LoadLevel(0);
        }
        if (GUI.Button(new Rect((ScreenDrawer.w - 450 * ScreenDrawer.scale) / 2 + 300 * ScreenDrawer.scale, ScreenDrawer.h / 2 + 20 * ScreenDrawer.scale, 150 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[118]))
        {
          Debug.LogError("hihi");
          buttonAudio();
          isPause = false;
        }
      }
      else
      {
        GUI.Label(new Rect((ScreenDrawer.w - 150 * ScreenDrawer.scale) / 2, ScreenDrawer.h / 2 - 50 * ScreenDrawer.scale, 150 * ScreenDrawer.scale, 36), MainScene.txts[116]);

        if (GUI.Button(new Rect((ScreenDrawer.w - 450 * ScreenDrawer.scale) / 2, ScreenDrawer.h / 2 + 20 * ScreenDrawer.scale, 150 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[117]))
        {
          Debug.LogError("hihi");
          buttonAudio();
          Application.LoadLevel(0);
        }
        if (GUI.Button(new Rect((ScreenDrawer.w - 450 * ScreenDrawer.scale) / 2 + 300 * ScreenDrawer.scale, ScreenDrawer.h / 2 + 20 * ScreenDrawer.scale, 150 * ScreenDrawer.scale, 60 * ScreenDrawer.scale), MainScene.txts[118]))
        {
          Debug.LogError("hihi");
          buttonAudio();
          isPause = false;
        }
      }
    }

    // runTimes counts down only after the next-stage button sets it. Scene 0 is loaded on the call
    // where it reaches 498, and text 162 is shown near the top of the screen on each call while it
    // stays above zero.
    if (runTimes > 0)
    {
      runTimes--;
      if (runTimes == 498)
      {
        Application.LoadLevel(0);
      }
      GUI.Label(new Rect((ScreenDrawer.w - 200 * ScreenDrawer.scale) / 2, 55 * ScreenDrawer.scale, 200 * ScreenDrawer.scale, 38), MainScene.txts[162]);
    }
  }
}
