public partial class Game : UnityEngine.MonoBehaviour {

    /// <summary>
    /// Race progress for road recycling, box placement and the camera is the z of hHorse[0], which
    /// Update reads through this method.
    /// </summary>
    public virtual float getz() {
        return hHorse[0].position.z; 
    }

    /// <summary>
    /// Grants one food per full H_FOOD_TIMES seconds elapsed since the timestamp stored under
    /// "xtime", never past H_FOOD_DEF, and saves both values. It returns how much was added. For
    /// example, with H_FOOD_TIMES 300, 950 seconds elapsed, myFood 8 and H_FOOD_DEF 10, three units
    /// are earned, food is capped at 10 and the method returns 2.
    /// </summary>
    public static int checkFoodAdd() {
        int i = 0;
        // With no stored key, GetInt yields 0, so the elapsed time is the whole value of
        // k_getTimestamp().
        int lastGetTime = UnityEngine.PlayerPrefs.GetInt("xtime");
        int nowTime = k_getTimestamp() - lastGetTime;
        int secNeed = H_FOOD_TIMES;
        int myOldFood = myFood;
        // When less than one interval has passed, or food is already at the cap, nothing is
        // written. The old timestamp is kept and the elapsed time keeps building up.
        if(nowTime >= secNeed && myFood < H_FOOD_DEF) {
            // Both operands are ints, so the division already truncates: 950 / 300 gives 3.
            i = UnityScript.Lang.UnityBuiltins.parseInt(nowTime / secNeed);
            if(i + myFood > H_FOOD_DEF) {
                myFood = H_FOOD_DEF;
            } else {
                myFood += i;
            }
            // The timestamp is reset to now rather than moved forward by whole intervals, so the
            // 50 leftover seconds in the example are not carried over.
            lastGetTime = k_getTimestamp();
            UnityEngine.PlayerPrefs.SetInt("xtime", lastGetTime);
            UnityEngine.PlayerPrefs.SetInt("myFood", myFood);
        }
        // The difference is zero when nothing was granted.
        return myFood - myOldFood;
    }

    /// <summary>
    /// Game-time countdown used during a race: about once per second H_FOOD_TIMEDEF drops by one,
    /// and on reaching zero one food is added, saved and the counter restarts at 30. Below 50 food
    /// this gives one unit per 30 seconds. At 50 or more the counter freezes where it is.
    /// </summary>
    public static void checkFoodAdd2() {
        if(myFood < 50) {
            // times holds the last tick. Even if a frame lasts several seconds, each call still
            // decrements the counter by at most one.
            if((UnityEngine.Time.time - times) >= 1) {
                H_FOOD_TIMEDEF--;
                times = UnityEngine.Time.time;
                if(H_FOOD_TIMEDEF <= 0) {
                    myFood++;
                    UnityEngine.PlayerPrefs.SetInt("myFood", myFood);
                    H_FOOD_TIMEDEF = 30;
                }
            }
        }
    }

    /// <summary>
    /// Runs each frame. It sets the frame-scaled gameSpeed and runs FixedUpdate1. Outside the race
    /// state it hands over to gambleUpdate. In a race it first keeps the rider, jiangshi, camera
    /// and arrow aligned with the runners. Only once the game and horses are initialised and
    /// started does it recycle road pieces, place boxes, run player and opponent control, and decay
    /// or regenerate each horse's boost and power.
    /// </summary>
    public virtual void Update() {
        // Multiplying by deltaTime keeps movement frame-rate independent. For example, GAME_SPEED
        // 1 at 0.02 s per frame gives 0.3 on stages below 10 and 0.14 on later stages.
        if(MainScene.stageSelect < 10) {
            gameSpeed = GAME_SPEED * UnityEngine.Time.deltaTime * 15;
        } else {
            gameSpeed = GAME_SPEED * UnityEngine.Time.deltaTime * 7;
        }
        FixedUpdate1();
        // Every non-race state returns here, so none of the race logic below runs for it.
        if(curState != STATE_RACE) {
            gambleUpdate();
            return;
        }
        if(isPause) {
            return;
        }
        if(starslevel == 1) {
            // The rider keeps its own x and y and is pinned to horse1's z plus horsemanoffset. The
            // next block then copies horse1's x as well.
            UnityEngine.Vector3 manPos = horse1Man.position;
            manPos.z = horse1.position.z+horsemanoffset;
            horse1Man.position = manPos;
        } else {
            UnityEngine.Vector3 manPos2 = horse1Man.position;
            manPos2.z = horse1.position.z+horsemanoffset;
            horse1Man.position = manPos2;
        }
        UnityEngine.Vector3 manPosX = horse1Man.position;
        manPosX.x = horse1.position.x;
        horse1Man.position = manPosX;
        // Only the camera's z changes: it stays 3 units ahead of hHorse[0], while x and y keep
        // their scene values.
        UnityEngine.Vector3 camPos = transform.position;
        camPos.z = hHorse[0].position.z+3;
        transform.position = camPos;
        // jiangshi is locked to horse1 on both x and z, so it also follows the sideways steering
        // done in myHorseAI.
        UnityEngine.Vector3 jiangshiPos = jiangshi.position;
        jiangshiPos.z = horse1.position.z;
        jiangshi.position = jiangshiPos;
        UnityEngine.Vector3 jiangshiPosX = jiangshi.position;
        jiangshiPosX.x = horse1.position.x;
        jiangshi.position = jiangshiPosX;
        // The arrow tracks hHorse[0] with a constant arrowoffset on x and z.
        UnityEngine.Vector3 arrowPos = arrow1.position;
        arrowPos.z = hHorse[0].position.z+arrowoffset.z;
        arrow1.position = arrowPos;
        UnityEngine.Vector3 arrowPosX = arrow1.position;
        arrowPosX.x = hHorse[0].position.x+arrowoffset.x;
        arrow1.position = arrowPosX;
        // The follow updates above run even before initialisation; everything below needs gInited,
        // hInited and gStart all to be set.
        if(!gInited) {
            return;
        }
        if(!hInited) {
            return;
        }
        if(!gStart) {
            return;
        }
        checkFoodAdd2();
        roadx++;
        // Index of the road segment the lead horse is on. For example, z 430 with a segment length
        // of 200 gives 2.
        nowd = UnityScript.Lang.UnityBuiltins.parseInt(getz() / one_road_length);
        // Two road pieces leapfrog over a cycle of two segments. In the first half, road2 is moved
        // to the start of the next segment; in the second half, road1 is moved there.
        float cycleOffset = getz() % (one_road_length * 2);
        if(cycleOffset <= one_road_length) {
            // This fires when the horse is 25 to 50 units short of the end of the current segment.
            // For example, with a segment length of 200, cycleOffset between 150 and 175 moves
            // road2 to z = 200 * (1 + nowd).
            int distance = UnityScript.Lang.UnityBuiltins.parseInt(cycleOffset + 50) - one_road_length;
            if(distance >= 0 && distance < 25) {
                // Frames that land in the window again rewrite the same z, so repeating the move
                // has no further effect.
                int roadZ = one_road_length * (1 + nowd);
                UnityEngine.Vector3 road2Pos = road2.position;
                road2Pos.z = roadZ;
                road2.position = road2Pos;
            }
        } else {
            // Same 25-unit window, shifted into the second half of the cycle. For example, z 760
            // with length 200 gives nowd 3 and cycleOffset 360, so distance is int(210) - 200 = 10
            // and road1 moves to z 800.
            int distance = UnityScript.Lang.UnityBuiltins.parseInt(cycleOffset - one_road_length + 50) - one_road_length;
            if(distance >= 0 && distance < 25) {
                int roadZ = one_road_length * (1 + nowd);
                UnityEngine.Vector3 road1Pos = road1.position;
                road1Pos.z = roadZ;
                road1.position = road1Pos;
            }
        }
        // initBoxPos runs only on frames where the truncated remainder of z modulo 170 is exactly
        // 60. It therefore depends on a frame landing inside that one-unit band of each 170-unit
        // stretch.
        if(UnityScript.Lang.UnityBuiltins.parseInt(getz() % 170) == 60) {
            initBoxPos();
        }
        // Control runs before the decay loop, so a boost set this frame loses one stamina step
        // straight away.
        myHorseAI();
        emHorseAI();
        // For each horse, the boost shrinks by hStamina and power grows by hRecovery. Power is
        // clamped to H_POWER_MAX and the boost to no less than 0. For example, a boost of 0.25
        // with stamina 0.1 becomes 0.15, then 0.05, then 0.
        for(int i = 0; (i < H_MAX); i++) {
            {
                hSpeedAdd[i] -= hStamina[i];
                hPower[i] += hRecovery[i];
                if(!(hPower[i] <= H_POWER_MAX)) {
                    hPower[i] = H_POWER_MAX;
                }
                if(!(hSpeedAdd[i] >= 0)) {
                    hSpeedAdd[i] = 0;
                }
            }
        }
        LoadPowerImage();
    }

    /// <summary>
    /// A boost costs 3 power and needs at least 3 available. It replaces the current hSpeedAdd
    /// rather than adding to it. The player (hid 0) always gets hMySpeedPower. An opponent gets
    /// H_ADD_MAX plus its hSpeed divided by a stage-dependent divisor.
    /// </summary>
    public virtual void addSpeed(int hid) {
        if(!(hPower[hid] < 3)) {
            if(hid == 0) {
                hSpeedAdd[hid] = hMySpeedPower;
            } else {
                // With starslevel 1, the divisor is 4 at hStage 11 (5 - 5/5), 3 at hStage 20 (5 -
                // 10/5), and a fixed 2.6 from stage 23 on. Later stages therefore give opponents
                // larger boosts.
                if(starslevel == 1) {
                    if(hStage < 17) {
                        hSpeedAdd[hid] = H_ADD_MAX + (hSpeed[hid] / (5 - ((((float) (hStage-6)) / 5)))) ;
                    } else if(hStage >= 17 && hStage < 23) {
                        hSpeedAdd[hid] = H_ADD_MAX + (hSpeed[hid] / ((5 - ((((float) (hStage-10)) / 5)))));
                    } else {
                        hSpeedAdd[hid] = H_ADD_MAX + (hSpeed[hid] / (2.6f));
                    }
                } else if(starslevel == 0) {
                    // With starslevel 0, hStage 15 gives a divisor of 5 - 13/5 = 2.4, and hStage
                    // 10 gives 5 - 10/5 = 3.
                    if(hStage > (17 - 4)) {
                        hSpeedAdd[hid] = H_ADD_MAX + (hSpeed[hid] / (5 - ((((float) (hStage-2)) / 5)))) ;
                    } else {
                        hSpeedAdd[hid] = H_ADD_MAX + (hSpeed[hid] / (5 - ((((float) (hStage)) / 5))));
                    }
                }
            }
            // This deduction sits outside the starslevel branches, so it also happens for
            // starslevel values where no boost is assigned.
            hPower[hid] -= 3;
        }
    }

    /// <summary>
    /// dy is measured from the top of the screen. Screens wider than 500 use fixed pixel hit boxes,
    /// while narrower ones scale the boxes by ScreenDrawer.scale. rushTouched stops a held touch
    /// from firing a second rush.
    /// </summary>
    public virtual void touchPressed(int dx, int dy) {
        if(ScreenDrawer.w > 500) {
            // The rush box covers the lower-right corner. For example, on an 800×480 screen with a
            // 100×80 rush image, it is dx above 705 and dy above 340.
            if(dx > ScreenDrawer.w - rushImg.width / 2 - 45 && dy > ScreenDrawer.h - rushImg.height - 60 && rushTouched==false) {
                rushFid = 1;
                rushSpeed();
                rushTouched = true;
            }
            // The pause box is a horizontal band on the right edge, from dy 130 to 180. It is
            // checked independently of the rush box.
            if(dx > ScreenDrawer.w - pauseImg.width - 15 && dy > 130 && dy < 180) {
                isPause = true;
            }
        } else {
            if(dx > ScreenDrawer.w - rushImg.width*ScreenDrawer.scale/2 - 45*ScreenDrawer.scale && dy > ScreenDrawer.h - rushImg.height*ScreenDrawer.scale - 60*ScreenDrawer.scale && rushTouched==false) {
                rushFid = 1;
                rushSpeed();
                rushTouched = true;
            }
            if(dx > ScreenDrawer.w - pauseImg.width*ScreenDrawer.scale - 15*ScreenDrawer.scale && dy > 150*ScreenDrawer.scale && dy < 210*ScreenDrawer.scale) {
                isPause = true;
            }
        }
    }

    /// <summary>
    /// rushFid is cleared on every release. A release in the left 300 pixels recentres steering
    /// (ctrlFid 2) and ends steer mode. A release anywhere else re-arms the rush button for the
    /// next press.
    /// </summary>
    public virtual void touchReleased(int dx, int dy) {
        rushFid = 0;
        if(dx < 300) {
            ctrlFid = 2;
            touchDDown = false;
            touchUDown = false;
            isCtrlMode = false;
        } else {
            rushTouched = false;
        }
    }

    /// <summary>
    /// Drags in the left 250 pixels steer using a strip that starts 208 * ScreenDrawer.scale above
    /// the bottom edge. For example, at scale 1 and height 480 the strip begins at dy 272. A drag
    /// at dy 350 gives offset 78 and band 2 (centre, no movement). A drag at dy 300 gives band 0.
    /// </summary>
    public virtual void touchMoved(int dx, int dy) {
        if(dx < 250) {
            isCtrlMode = true;
            float offset = dy - (ScreenDrawer.h - 188*ScreenDrawer.scale - 20*ScreenDrawer.scale);
            // The 188 * ScreenDrawer.scale high strip is split into five bands.
            float bandHeight = 188*ScreenDrawer.scale/5;
            int band = UnityScript.Lang.UnityBuiltins.parseInt(offset/bandHeight);
            // ctrlFid is clamped to 0..4, but the up/down flags below use the unclamped band, so
            // drags beyond the strip still steer.
            ctrlFid = band;
            if(ctrlFid < 0) {
                ctrlFid = 0;
            }
            if(ctrlFid > 4) {
                ctrlFid = 4;
            }
            touchDDown = false;
            touchUDown = false;
            // While dizzy, the meaning of upper and lower bands is swapped, so steering is
            // inverted.
            if(dizzy) {
                if(band < 2) {
                    touchUDown = true;
                }
                if(band > 2) {
                    touchDDown = true;
                }
            } else {
                if(band < 2) {
                    touchDDown = true;
                }
                if(band > 2) {
                    touchUDown = true;
                }
            }
        }
    }

    /// <summary>
    /// Turns keyboard, mouse and touch input into rush and steering state, then moves the player's
    /// mount sideways. The rush and steering indicators are rushFid and ctrlFid; the movement flags
    /// are touchUDown and touchDDown. When gOver is set, only the indicators are reset and no input
    /// or movement is processed.
    /// </summary>
    public virtual void myHorseAI() {
        if(isPause) {
            return;
        }
        if(gOver == true) {
            rushFid = 0;
            ctrlFid = 2;
        } else {
            // Dizziness swaps which arrow key raises touchDDown and which raises touchUDown.
            if(dizzy) {
                if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space)) {
                    rushFid = 1;
                    rushSpeed();
                } else if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow)) {
                    ctrlFid = 0;
                    touchDDown = true;
                } else if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow)) {
                    ctrlFid = 4;
                    touchUDown = true;
                }
                // Key releases are checked separately from presses. If a key goes down and up in
                // the same frame, the release runs last and wins.
                if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space)) {
                    rushFid = 0;
                } if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.DownArrow)) {
                    touchDDown = false;
                    ctrlFid = 2;
                } if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.UpArrow)) {
                    touchUDown = false;
                    ctrlFid = 2;
                }
            } else {
                if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space)) {
                    rushFid = 1;
                    rushSpeed();
                } else if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow)) {
                    ctrlFid = 0;
                    touchDDown = true;
                } else if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow)) {
                    ctrlFid = 4;
                    touchUDown = true;
                }
                if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space)) {
                    rushFid = 0;
                } if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.UpArrow)) {
                    touchDDown = false;
                    ctrlFid = 2;
                } if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.DownArrow)) {
                    touchUDown = false;
                    ctrlFid = 2;
                }
            }
            // Mouse y is counted from the bottom of the screen, so it is flipped to top-origin to
            // match the dy the touch handlers expect.
            if(UnityEngine.Input.GetMouseButtonDown(0)) {
                if(gOver != true && isPause != true) {
                    touchPressed(((int) (UnityEngine.Input.mousePosition.x)), ((int) (ScreenDrawer.h-UnityEngine.Input.mousePosition.y)));
                }
            } if(UnityEngine.Input.GetMouseButtonUp(0)) {
                if(gOver != true && isPause != true) {
                    touchReleased(((int) (UnityEngine.Input.mousePosition.x)), ((int) (ScreenDrawer.h-UnityEngine.Input.mousePosition.y)));
                }
            }
            // Each touch is routed by its phase. Stationary and Canceled touches call nothing.
            for(int touchCounter = 0; (touchCounter < UnityEngine.Input.touchCount); touchCounter++) {
                UnityEngine.Touch t = UnityEngine.Input.GetTouch(touchCounter);
                if(t.phase == UnityEngine.TouchPhase.Began) {
                    if(gOver != true && isPause != true) {
                        touchPressed(((int) (t.position.x)), ((int) (ScreenDrawer.h-t.position.y)));
                    }
                } if(t.phase == UnityEngine.TouchPhase.Ended) {
                    if(gOver != true && isPause != true) {
                        touchReleased(((int) (t.position.x)), ((int) (ScreenDrawer.h-t.position.y)));
                    }
                } if(t.phase == UnityEngine.TouchPhase.Moved) {
                    if(gOver != true && isPause != true) {
                        touchMoved(((int) (t.position.x)), ((int) (ScreenDrawer.h-t.position.y)));
                    }
                }
            } if(MainScene.nowHorseId == 4) {
                if(touchUDown) {
                    if(tiger1.position.x < 6) {
                        if(hRunning[0] == 1) {
                            // The step is 0.05 * gameSpeed, plus a third of the boost, plus a
                            // horsetame bonus. For example, gameSpeed 0.3, no boost and horsetame
                            // 1500 give 0.015 + 0 + 0.015 = 0.03 per frame. The bound is checked
                            // before stepping, so x can end slightly past 6 or -6.4.
                            float tigerX = tiger1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 tigerPos = tiger1.position;
                            tigerPos.x = tigerX;
                            tiger1.position = tigerPos;
                        }
                    }
                } if(touchDDown) {
                    if(tiger1.position.x > -6.4f) {
                        if(hRunning[0] == 1) {
                            float tigerX2 = tiger1.position.x - (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 tigerPos2 = tiger1.position;
                            tigerPos2.x = tigerX2;
                            tiger1.position = tigerPos2;
                        }
                    }
                }
            } else if(MainScene.nowHorseId == 5) {
                if(touchUDown) {
                    if(mybug1.position.x < 6) {
                        if(hRunning[0] == 1) {
                            float bugX = mybug1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 bugPos = mybug1.position;
                            bugPos.x = bugX;
                            mybug1.position = bugPos;
                        }
                    }
                } if(touchDDown) {
                    if(mybug1.position.x > -6.4f) {
                        if(hRunning[0] == 1) {
                            float bugX2 = mybug1.position.x - (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 bugPos2 = mybug1.position;
                            bugPos2.x = bugX2;
                            mybug1.position = bugPos2;
                        }
                    }
                }
            } else if(MainScene.nowHorseId == 6) {
                if(touchUDown) {
                    if(hrchr1.position.x < 6) {
                        if(hRunning[0] == 1) {
                            // Ids 6 and 7 divide horsetame by 3500 instead of 3000, so taming adds
                            // less to their sideways speed.
                            float hrchrX = hrchr1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3500);
                            UnityEngine.Vector3 hrchrPos = hrchr1.position;
                            hrchrPos.x = hrchrX;
                            hrchr1.position = hrchrPos;
                        }
                    }
                } if(touchDDown) {
                    if(hrchr1.position.x > -6.4f) {
                        if(hRunning[0] == 1) {
                            float hrchrX2 = hrchr1.position.x - (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3500);
                            UnityEngine.Vector3 hrchrPos2 = hrchr1.position;
                            hrchrPos2.x = hrchrX2;
                            hrchr1.position = hrchrPos2;
                        }
                    }
                }
            } else if(MainScene.nowHorseId == 7) {
                if(touchUDown) {
                    if(drago1.position.x < 6) {
                        if(hRunning[0] == 1) {
                            float dragoX = drago1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3500);
                            UnityEngine.Vector3 dragoPos = drago1.position;
                            dragoPos.x = dragoX;
                            drago1.position = dragoPos;
                        }
                    }
                } if(touchDDown) {
                    if(drago1.position.x > -6.4f) {
                        if(hRunning[0] == 1) {
                            float dragoX2 = drago1.position.x - (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3500);
                            UnityEngine.Vector3 dragoPos2 = drago1.position;
                            dragoPos2.x = dragoX2;
                            drago1.position = dragoPos2;
                        }
                    }
                }
            } else {
                if(touchUDown) {
                    if(horse1.position.x < 6) {
                        if(hRunning[0] == 1) {
                            float horseX = horse1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 horsePos = horse1.position;
                            horsePos.x = horseX;
                            horse1.position = horsePos;
                        }
                    }
                } if(touchDDown) {
                    if(horse1.position.x > -6.4f) {
                        if(hRunning[0] == 1) {
                            float horseX2 = horse1.position.x - (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2*horsetame[MainScene.nowHorseId]/3000);
                            UnityEngine.Vector3 horsePos2 = horse1.position;
                            horsePos2.x = horseX2;
                            horse1.position = horsePos2;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives each opponent (index 1 to H_MAX - 1) random chances to call addSpeed. Both checks can
    /// fire in one frame; addSpeed's power check limits the effect.
    /// </summary>
    public virtual void emHorseAI() {
        if(gOver == true) {
            return;
        }
        for(int i = 1; i < H_MAX; i++) {
            if(!(hSpeedAdd[i] > 0)) {
                if(UnityEngine.Random.value*20 == 10) {
                    addSpeed(i);
                }
            } if(!(hSpeedAdd[i] >= 0.05f+hLuck[i]+(UnityEngine.Random.value/10)+(hStage * 0.005f))) {
                if(UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Random.value*50) == 10) {
                    addSpeed(i);
                }
            }
        }
    }

    public virtual void addfail() {
    }

    /// <summary>
    /// Picks the GUI skin by screen width and sizes the window font and offset on the other skin.
    /// The gift texture is loaded once, then a window 1.5x its size is centred on screen. Wide
    /// screens shift it down by 80 * ScreenDrawer.scale.
    /// </summary>
    public virtual void openWindow1() {
        if(ScreenDrawer.w < 500) {
            UnityEngine.GUI.skin = hosre_skin3;
            hosre_skin2.window.fontSize = 16;
            UnityEngine.Vector2 offset1 = hosre_skin2.window.contentOffset;
            offset1.y = 16;
            hosre_skin2.window.contentOffset = offset1;
        } else {
            UnityEngine.GUI.skin = hosre_skin2;
            hosre_skin3.window.fontSize = 32;
            UnityEngine.Vector2 offset2 = hosre_skin3.window.contentOffset;
            offset2.y = 32;
            hosre_skin3.window.contentOffset = offset2;
        }
        if(ScreenDrawer.w > 960) {
            if(giftpic == null) {
                giftpic = ((UnityEngine.Texture2D) (UnityEngine.Resources.Load("GUI/giftpic1", typeof(UnityEngine.Texture2D))));
            }
            // For example, a 1280-wide screen, a 400-wide gift texture and scale 1 give a 600-wide
            // window at x = (1280 - 600) / 2 = 340.
            giftWindowX = ((int) ((ScreenDrawer.w-(giftpic.width*ScreenDrawer.scale*1.5f))/2));
            giftWindowY = ((int) (((ScreenDrawer.h-(giftpic.height*ScreenDrawer.scale*1.5f))/2)+(80*ScreenDrawer.scale)));
            // In Unity's immediate-mode GUI, GUI.Window draws only on passes where it is called,
            // so it must be called from OnGUI on every frame the window should stay visible.
            UnityEngine.GUI.Window(0, new UnityEngine.Rect(giftWindowX, giftWindowY, giftpic.width*ScreenDrawer.scale*1.5f, giftpic.height*ScreenDrawer.scale*1.5f), windowId => DoWindow1(), giftpic);
        } else {
            if(giftpic == null) {
                giftpic = ((UnityEngine.Texture2D) (UnityEngine.Resources.Load("GUI/giftpic1", typeof(UnityEngine.Texture2D))));
            }
            giftWindowX = ((int) ((ScreenDrawer.w-(giftpic.width*ScreenDrawer.scale*1.5f))/2));
            giftWindowY = ((int) ((ScreenDrawer.h-(giftpic.height*ScreenDrawer.scale*1.5f))/2));
            UnityEngine.GUI.Window(0, new UnityEngine.Rect(giftWindowX, giftWindowY, giftpic.width*ScreenDrawer.scale*1.5f, giftpic.height*ScreenDrawer.scale*1.5f), windowId => DoWindow1(), giftpic);
        }
    }

    public virtual void DoWindow1() {
    }

    public virtual void Main() {
    }
}
