/*
 * Handles the main menu's input, purchase results and short on-screen notices, all through static
 * fields on MainScene and Game. touchPressed checks the tap against each button of the current
 * screen (state): it sets "touched" flags, changes the selected horse or stage, or opens a window
 * through openWindow or showMessage. touchReleased acts on the main-menu flags that touchPressed
 * set, then clears every flag. buySuccess turns a store item id into money, food, horse unlocks or
 * tameness, saves each value to PlayerPrefs and shows a notice through showHit. drawHit then draws
 * that notice for a limited number of calls.
 */
using UnityEngine;

public partial class MainScene : MonoBehaviour
{
    /// <summary>
    /// Converts the four boxed values to floats and stores them in the static changeName fields.
    /// Convert.ToSingle turns null into 0 and throws if a value can't be converted, so callers
    /// should pass numbers or numeric strings.
    /// </summary>
    public virtual void setChnageNameData ( System.Object x , System.Object y , System.Object w , System.Object h  ) {
      MainScene.changeNameX = System.Convert.ToSingle ( x ) ; 
      MainScene.changeNameY = System.Convert.ToSingle ( y ) ; 
      MainScene.changeNameW = System.Convert.ToSingle ( w ) ; 
      MainScene.changeNameH = System.Convert.ToSingle ( h ) ; 
    }
    /// <summary>
    /// Moves 10 food from the shared stock (Game.myFood) to the currently selected horse. The
    /// transfer happens before the check, so a stock of 15 becomes 5 and then opens buy window 10.
    /// </summary>
    public virtual void AddFood (  ) {
      Game.myhorsefood [ MainScene.nowHorseId ] = Game.myhorsefood [ MainScene.nowHorseId ] + 10 ; 
      Game.myFood = Game.myFood - 10 ; 
      if ( Game.myFood < 10 ) {
        MainScene.openWindow (10, MainScene.WM_BACKBUY) ; 
      }
      // The PlayerPrefs key is 1-based while nowHorseId is 0-based: horse 0 is saved under
      // "my1horsefood" and horse 7 under "my8horsefood".
      PlayerPrefs.SetInt (( "my" + (MainScene.nowHorseId+1) + "horsefood")  , Game.myhorsefood [ MainScene.nowHorseId ] ) ; 
      PlayerPrefs.SetInt ( "myFood", Game.myFood ) ; 
    }
    /// <summary>
    /// Opens message window 14 in WM_BACK mode, showing text 205.
    /// </summary>
    public static  void showIndi (   ) {
      MainScene.showMessage (14, MainScene.WM_BACK, MainScene.txts [ 205 ] ) ; 
    }
    /// <summary>
    /// Applies a finished store purchase by matching the item id against fixed strings. Each id
    /// matches at most one branch. An unknown id grants nothing, but it still reaches the window
    /// close and the save at the end once the buytimes gate is passed.
    /// </summary>
    public static  void buySuccess ( System.Object item ) {
      // Clearing isIndi here and in buyFailed ends the waiting state whichever way the purchase
      // ends.
      MainScene.isIndi = false ; 
      int cash  = 0 ; 
      int food  = 0 ; 
      // These branches only pick amounts; nothing is granted until after the buytimes gate below.
      // Each id maps to the literal value in its branch, and that value is not always the number
      // in the id.
      if ( object.Equals ( item , "buy10000cash" ) ) {
        cash = 50000 ; 
      }
      if ( object.Equals ( item , "buy36000cash" ) ) {
        cash = 300000 ; 
      }
      if ( object.Equals ( item , "buy90000cash" ) ) {
        cash = 68000 ; 
      }
      if ( object.Equals ( item , "buy200000cash" ) ) {
        cash = 200000 ; 
      }
      if ( object.Equals ( item , "buy450000gold" ) ) {
        cash = 450000 ; 
      }
      if ( object.Equals ( item , "buy100food" ) ) {
        food = 100 ; 
      }
      if ( object.Equals ( item , "buy360food" ) ) {
        food = 360 ; 
      }
      if ( object.Equals ( item , "buy900food" ) ) {
        food = 900 ; 
      }
      if ( object.Equals ( item , "buy2000food" ) ) {
        food = 2000 ; 
      }
      if ( object.Equals ( item , "buy4500food" ) ) {
        food = 4500 ; 
      }
      // Registration runs before the buytimes gate. It is applied and saved even when the gate
      // then returns early.
      if ( object.Equals ( item , "reg" ) ) {
        PlayerPrefs.SetInt ( "REG" , 1 ) ; 
        MainScene.isReg = 1 ; 
        MainScene.showpress = true ; 
        MainScene.showHit ( MainScene.txts [ 207 ] ) ; 
      }
      // buytimes acts as a one-shot gate: only the first buySuccess after it is set grants
      // anything, and it is cleared at once. A repeated callback therefore returns here with no
      // grants, no window close and no save.
      if ( MainScene.buytimes != true ) {
        return ; 
      }
      MainScene.buytimes = false ; 
      // Only one notice can be visible at a time, because showHit overwrites hitStr. If both cash
      // and food were non-zero, the food message would replace the cash message.
      if ( cash != 0 ) {
        Game.myMoney = Game.myMoney + cash ; 
        PlayerPrefs.SetInt ( "myMoney", Game.myMoney ) ; 
        MainScene.showHit ( ( MainScene.txts [ 213 ] + cash + MainScene.txts [ 215 ] ) ) ; 
      }
      if ( food != 0 ) {
        Game.myFood = Game.myFood + food ; 
        PlayerPrefs.SetInt ( "myFood", Game.myFood ) ; 
        MainScene.showHit ( ( MainScene.txts [ 213 ] + food + MainScene.txts [ 214 ] ) ) ; 
      }
      // Horse unlocks write Game.buyHorse[n] and save it under "buyHorse" + (n + 1). Index 1 uses
      // "buyHorse2", and so on up to index 7, which uses "buyHorse8". Each unlock also sets the
      // matching buytimeN flag.
      if ( object.Equals ( item , "buyspanishhorse1plus" ) ) {
        Game.buyHorse [ 1 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse2", Game.buyHorse [ 1 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime2 = true ; 
      }
      if ( object.Equals ( item , "buygermanhorse1plus" ) ) {
        Game.buyHorse [ 2 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse3", Game.buyHorse [ 2 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime3 = true ; 
      }
      if ( object.Equals ( item , "com.tordavia.horse.zombiehorse" ) ) {
        Game.buyHorse [ 3 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse4", Game.buyHorse [ 3 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime4 = true ; 
      }
      // Fills tameness of the currently selected horse to its maximum, using the same 1-based key
      // scheme as AddFood.
      if ( object.Equals ( item , "com.tordavia.horse.fulltame" ) ) {
        Game.horsetame [ MainScene.nowHorseId ] = Game.horsetame_max [ MainScene.nowHorseId ] ; 
        PlayerPrefs.SetInt (( "my" + (MainScene.nowHorseId+1) + "horsetame")  , Game.horsetame [ MainScene.nowHorseId ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
      }
      if ( object.Equals ( item , "com.tordavia.horse.liger" ) ) {
        Game.buyHorse [ 4 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse5", Game.buyHorse [ 4 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime5 = true ; 
      }
      if ( object.Equals ( item , "com.tordavia.horse.eyeworm" ) ) {
        Game.buyHorse [ 5 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse6", Game.buyHorse [ 5 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime6 = true ; 
      }
      if ( object.Equals ( item , "com.tordavia.horse.unicorn" ) ) {
        Game.buyHorse [ 6 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse7", Game.buyHorse [ 6 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime7 = true ; 
      }
      if ( object.Equals ( item , "com.tordavia.horse.dinosaur" ) ) {
        Game.buyHorse [ 7 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse8", Game.buyHorse [ 7 ] ) ; 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
        MainScene.buytime8 = true ; 
      }
       // The gift package unlocks horse index 1 and sets the "giftbuy" pref to 1. touchPressed
       // reads that pref, and once it is 1 the gift button on the horse screen stops reacting.
       // Money and food are raised here without their own PlayerPrefs calls; only the saveGame
       // call below follows.
       if ( object.Equals ( item , "com.tordavia.horse.giftpackage" ) ) {
        Game.buyHorse [ 1 ] = 1 ; 
        PlayerPrefs.SetInt ( "buyHorse2", Game.buyHorse [ 1 ] ) ; 
	    PlayerPrefs.SetInt ( "giftbuy", 1 ) ; 
	    Game.myMoney = Game.myMoney + 100000;	 
	    Game.myFood = Game.myFood + 500;	 
        MainScene.showHit ( MainScene.txts [ 209 ] ) ; 
      }
      // Runs for every purchase that passed the gate: the store window is closed and Game.saveGame
      // is called.
      MainScene.showWindow = false ; 
      Game.saveGame (  ) ; 
    }
    /// <summary>
    /// A failed purchase only leaves the waiting state and closes the window. buytimes is left as
    /// it is.
    /// </summary>
    public static  void buyFailed (   ) {
      MainScene.isIndi = false ; 
      MainScene.showWindow = false ; 
    }
    /// <summary>
    /// Call once per GUI pass. Each call while hitTimes is positive uses up one of the 80 counts
    /// that showHit sets, so a notice lasts 80 calls. The box is 420 scaled units wide, centred
    /// horizontally, with its top 80 units above the bottom edge.
    /// </summary>
    public static  void drawHit (   ) {
      if ( MainScene.hitTimes > 0 ) {
        MainScene.hitTimes-- ; 
        // Screens wider than 500 get a box 40 units tall; narrower screens get 60, leaving room
        // for the text to wrap.
        if ( ScreenDrawer.w > 500 ) {
          GUI.Box ( new Rect(( ( ScreenDrawer.w - 420 * ScreenDrawer.scale ) / 2 ),( ScreenDrawer.h - 80 * ScreenDrawer.scale ),( 420 * ScreenDrawer.scale ),( 40 * ScreenDrawer.scale ))  , MainScene.hitStr ) ; 
        }
        else {
          GUI.Box ( new Rect(( ( ScreenDrawer.w - 420 * ScreenDrawer.scale ) / 2 ),( ScreenDrawer.h - 80 * ScreenDrawer.scale ),( 420 * ScreenDrawer.scale ),( 60 * ScreenDrawer.scale ))  , MainScene.hitStr ) ; 
        }
      }
    }
    /// <summary>
    /// Stores the text before opening the window, so the window finds infostr already set when it
    /// is drawn.
    /// </summary>
    public static  void showMessage ( int wid , int wmode , string info ) {
      MainScene.infostr = info ; 
      MainScene.openWindow ( wid , wmode ) ; 
    }
    /// <summary>
    /// The single place that opens a window: it records which window and which button mode, then
    /// raises showWindow. Several touch checks below test showWindow to ignore taps while a window
    /// is open.
    /// </summary>
    public static  void openWindow ( int wid , int wmode ) {
      MainScene.windowId = wid ; 
      MainScene.windowMode = wmode ; 
      MainScene.showWindow = true ; 
    }
    /// <summary>
    /// Hit-tests a press in screen coordinates against the buttons of the current state. All layout
    /// numbers are design-space offsets multiplied by ScreenDrawer.scale. The states are tested
    /// with separate ifs, and several branches return early once a button has been handled.
    /// </summary>
    public virtual void touchPressed ( int dx , int dy ) {
      if ( MainScene.state == MainScene.ST_MAIN ) {
        // Start button: horizontally it begins 10 scaled units left of (w - 250 * scale) / 2 and
        // spans 70% of the first start texture, scaled. Vertically it begins at 280 scaled.
        // Pressing only sets starttouched and shows the current horse model; the action waits for
        // touchReleased.
        if ( dx > ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 10 * ScreenDrawer.scale && dx < ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 10 * ScreenDrawer.scale + this.start [ 0 ].width * 0.7f * ScreenDrawer.scale && dy > 280 * ScreenDrawer.scale && dy < 280 * ScreenDrawer.scale + this.start [ 0 ].height * 0.7f * ScreenDrawer.scale ) {
          MainScene.starttouched = true ; 
          this.buttonAudio (  ) ; 
          MainCamvas.ShowModel ( MainScene.nowHorseId , true ) ; 
        }
          int buttonX  = 0 ; 
          int buttonY  = 0 ; 
          // The about button sits just left of the more-games button, in the bottom-right corner.
          // On screens wider than 500 the texture sizes are used at 90% without
          // ScreenDrawer.scale; on narrower screens scale is applied as well.
          buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f - this.about [ 0 ].width * 0.9f) ; 
          buttonY = (int)(ScreenDrawer.h - this.about [ 0 ].height * 0.9f) ; 
          if ( ScreenDrawer.w > 500 ) {
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.about [ 0 ].width * 0.9f && dy > buttonY && dy < buttonY + this.about [ 0 ].height * 0.9f ) {
              MainScene.abouttouched = true ; 
              this.buttonAudio (  ) ; 
            }
          }
          else {
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale - this.about [ 0 ].width * 0.9f * ScreenDrawer.scale) ; 
            // On narrow screens the about button's top uses the full scaled height, while its hit
            // box height below uses 90% of it.
            buttonY = (int)(ScreenDrawer.h - this.about [ 0 ].height * ScreenDrawer.scale) ; 
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.about [ 0 ].width * 0.9f * ScreenDrawer.scale && dy > buttonY && dy < buttonY + this.about [ 0 ].height * 0.9f * ScreenDrawer.scale ) {
              MainScene.abouttouched = true ; 
              this.buttonAudio (  ) ; 
            }
          }
          // The more-games button is flush with the bottom-right corner, with the same wide/narrow
          // sizing split as the about button.
          buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f) ; 
          buttonY = (int)(ScreenDrawer.h - this.moregames [ 0 ].height * 0.9f) ; 
          if ( ScreenDrawer.w > 500 ) {
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.moregames [ 0 ].width * 0.9f && dy > buttonY && dy < buttonY + this.moregames [ 0 ].height * 0.9f ) {
              MainScene.moregamestouched = true ; 
              this.buttonAudio (  ) ; 
            }
          }
          else {
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale) ; 
            buttonY = (int)(ScreenDrawer.h - this.moregames [ 0 ].height * 0.9f * ScreenDrawer.scale) ; 
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale && dy > buttonY && dy < buttonY + this.moregames [ 0 ].height * 0.9f * ScreenDrawer.scale ) {
              MainScene.moregamestouched = true ; 
              this.buttonAudio (  ) ; 
            }
          }
      }
      // Horse screen. leftX is the left panel margin. The arrows, stat buttons and side buttons
      // below all use scaled offsets from leftX or from the right screen edge; rightX is computed
      // but not used in this method.
      if ( MainScene.state == MainScene.ST_HORSE ) {
        float leftX  = 10 * ScreenDrawer.scale ; 
        float rightX  = Screen.width - this.dlgImg.width * ScreenDrawer.scale - 15 * ScreenDrawer.scale ; 
        // Left arrow (x from 20 to 100 and y from 160 to 250, scaled): hides the current model,
        // steps back and shows the new one. It wraps within the eight horses 0..7, so 0 goes to 7.
        if ( dx > leftX + 20 * ScreenDrawer.scale && dx <= leftX + 100 * ScreenDrawer.scale && dy > 160 * ScreenDrawer.scale && dy < 250 * ScreenDrawer.scale ) {
          MainCamvas.ShowModel ( MainScene.nowHorseId , false ) ; 
          MainScene.nowHorseId-- ; 
          if ( MainScene.nowHorseId < 0 ) {
            MainScene.nowHorseId = 7 ; 
          }
          MainCamvas.ShowModel ( MainScene.nowHorseId , true ) ; 
          this.buttonAudio (  ) ; 
          return ; 
        }
        // Right arrow (x from 330 to 420 scaled): steps forward with wrap, so 7 goes to 0. Both
        // arrows return at once so the same tap can't also hit a stat button.
        if ( dx > leftX + 330 * ScreenDrawer.scale && dx <= leftX + 420 * ScreenDrawer.scale && dy > 160 * ScreenDrawer.scale && dy < 250 * ScreenDrawer.scale ) {
          MainCamvas.ShowModel ( MainScene.nowHorseId , false ) ; 
          MainScene.nowHorseId++ ; 
          if ( MainScene.nowHorseId > 7 ) {
            MainScene.nowHorseId = 0 ; 
          }
          MainCamvas.ShowModel ( MainScene.nowHorseId , true ) ; 
          this.buttonAudio (  ) ; 
          return ; 
        }
        // On screens taller than 640 the stat rows are shifted down by dispOffY, so their hit
        // boxes must shift by the same amount.
        int offsetY  = 0 ; 
        if ( ScreenDrawer.h > 640 ) {
          offsetY = MainScene.dispOffY ; 
          print ( "dispOffY: " + MainScene.dispOffY ) ; 
        }
        // Stat upgrade buttons are stacked at design y 320, 382, 444 and 506, 62 units apart. Each
        // box is padded 3 units above and 6 below the add image. If the current horse is not
        // owned, window 9 opens instead.
        if ( MainScene.showpress && dx >= leftX + 331 * ScreenDrawer.scale && dx <= leftX + 381 * ScreenDrawer.scale + this.addImg.width * ScreenDrawer.scale && dy >= offsetY + 320 * ScreenDrawer.scale - 3 * ScreenDrawer.scale && dy <= offsetY + 320 * ScreenDrawer.scale + 6 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          if ( Game.buyHorse [ MainScene.nowHorseId ] <= 0 ) {
            MainScene.openWindow (9, MainScene.WM_BACK) ; 
            return ; 
          }
          // Window 0 (buy mode) opens while speed power is below its cap, and window 16 opens once
          // the cap is reached. The two conditions are complementary, so exactly one opens.
          if ( Game.mySpeedPower [ MainScene.nowHorseId ] < Game.mySpeedPower_max [ MainScene.nowHorseId ] ) MainScene.openWindow (0, MainScene.WM_BACKBUY) ; 
          if ( Game.mySpeedPower [ MainScene.nowHorseId ] >= Game.mySpeedPower_max [ MainScene.nowHorseId ] ) MainScene.openWindow (16, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && dx >= leftX + 331 * ScreenDrawer.scale && dx <= leftX + 381 * ScreenDrawer.scale + this.addImg.width * ScreenDrawer.scale && dy >= offsetY + 382 * ScreenDrawer.scale - 3 * ScreenDrawer.scale && dy <= offsetY + 382 * ScreenDrawer.scale + 6 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          if ( Game.buyHorse [ MainScene.nowHorseId ] <= 0 ) {
            MainScene.openWindow (9, MainScene.WM_BACK) ; 
            return ; 
          }
          // Same pattern for the second row: window 1 while speed is below its cap, otherwise 16.
          if ( Game.mySpeed [ MainScene.nowHorseId ] < Game.mySpeed_max [ MainScene.nowHorseId ] ) MainScene.openWindow (1, MainScene.WM_BACKBUY) ; 
          if ( Game.mySpeed [ MainScene.nowHorseId ] >= Game.mySpeed_max [ MainScene.nowHorseId ] ) MainScene.openWindow (16, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && dx >= leftX + 331 * ScreenDrawer.scale && dx <= leftX + 381 * ScreenDrawer.scale + this.addImg.width * ScreenDrawer.scale && dy >= offsetY + 444 * ScreenDrawer.scale - 3 * ScreenDrawer.scale && dy <= offsetY + 444 * ScreenDrawer.scale + 6 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          if ( Game.buyHorse [ MainScene.nowHorseId ] <= 0 ) {
            MainScene.openWindow (9, MainScene.WM_BACK) ; 
            return ; 
          }
          // Third row: window 2 while recovery is below its cap, otherwise 16.
          if ( Game.myRecovery [ MainScene.nowHorseId ] < Game.myRecovery_max [ MainScene.nowHorseId ] ) MainScene.openWindow (2, MainScene.WM_BACKBUY) ; 
          if ( Game.myRecovery [ MainScene.nowHorseId ] >= Game.myRecovery_max [ MainScene.nowHorseId ] ) MainScene.openWindow (16, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && dx >= leftX + 331 * ScreenDrawer.scale && dx <= leftX + 381 * ScreenDrawer.scale + this.addImg.width * ScreenDrawer.scale && dy >= offsetY + 506 * ScreenDrawer.scale - 3 * ScreenDrawer.scale && dy <= offsetY + 506 * ScreenDrawer.scale + 6 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          if ( Game.buyHorse [ MainScene.nowHorseId ] <= 0 ) {
            MainScene.openWindow (9, MainScene.WM_BACK) ; 
            return ; 
          }
          // Fourth row: here window 3 depends on stamina being greater than its cap, and window 16
          // opens otherwise.
          if ( Game.myStamina [ MainScene.nowHorseId ] > Game.myStamina_max [ MainScene.nowHorseId ] ) MainScene.openWindow (3, MainScene.WM_BACKBUY) ; 
          if ( Game.myStamina [ MainScene.nowHorseId ] <= Game.myStamina_max [ MainScene.nowHorseId ] ) MainScene.openWindow (16, MainScene.WM_BACK) ; 
        }
        // Right-side buttons 100 units wide, 20 units in from the right edge, at design y 352, 422
        // and 492. They open windows 6, 5 and 22 and are ignored while any window is open.
        if ( MainScene.showpress && MainScene.showWindow == false && dx > ScreenDrawer.w - 120 * ScreenDrawer.scale && dx < ScreenDrawer.w - 20 * ScreenDrawer.scale && dy >= 352 * ScreenDrawer.scale - 10 * ScreenDrawer.scale && dy <= 352 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (6, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && MainScene.showWindow == false && dx > ScreenDrawer.w - 120 * ScreenDrawer.scale && dx < ScreenDrawer.w - 20 * ScreenDrawer.scale && dy >= 422 * ScreenDrawer.scale - 10 * ScreenDrawer.scale && dy <= 422 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (5, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && MainScene.showWindow == false && dx > ScreenDrawer.w - 120 * ScreenDrawer.scale && dx < ScreenDrawer.w - 20 * ScreenDrawer.scale && dy >= 492 * ScreenDrawer.scale - 10 * ScreenDrawer.scale && dy <= 492 * ScreenDrawer.scale + this.addImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (22, MainScene.WM_BACK) ; 
        }
        // The gift button shows only while the "giftbuy" pref is 0. It is centred on 70% of the
        // gift image width and 120 units tall, starting 300 units above the bottom. It opens
        // window 25 in WM_DECLARE mode.
        if ( PlayerPrefs.GetInt ( "giftbuy" ) == 0 && MainScene.showpress && MainScene.showWindow == false && dx > ( ScreenDrawer.w - this.biggift.width * 0.7f * ScreenDrawer.scale ) / 2 - 10 * ScreenDrawer.scale && dx < ( ScreenDrawer.w - this.biggift.width * 0.7f * ScreenDrawer.scale ) / 2 + this.biggift.width * 0.7f * ScreenDrawer.scale + 20 * ScreenDrawer.scale && dy > ScreenDrawer.h - 300 * ScreenDrawer.scale && dy < ScreenDrawer.h - 300 * ScreenDrawer.scale + 120 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.gifttouched = true ; 
          MainScene.openWindow (25, MainScene.WM_DECLARE) ; 
        }
      }
      // Stage map screen for stages 0..14. The map texture loads on first use because its width is
      // needed to centre the map.
      if ( MainScene.state == MainScene.ST_STAGE ) {
        if ( this.mapImg == null ) this.mapImg = (Texture2D)Resources.Load ( "GUI/stagemap" , typeof(Texture2D) ) ; 
        float left  = ( ScreenDrawer.w - this.mapImg.width * ScreenDrawer.scale ) / 2 ; 
        float btnleft  = ( ScreenDrawer.w - 400 * ScreenDrawer.scale ) / 2 ; 
        // The bottom bar buttons reuse windows 6 and 5 from the horse screen. Each covers the
        // bottom 53 scaled units at offsets 165 and 415 from a 400-unit-wide centred bar.
        if ( MainScene.showpress && MainScene.showWindow == false && dx > btnleft + 165 * ScreenDrawer.scale && dx < btnleft + this.addImg.width * ScreenDrawer.scale + 180 * ScreenDrawer.scale && dy >= ScreenDrawer.h - 53 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (6, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && MainScene.showWindow == false && dx > btnleft + 415 * ScreenDrawer.scale && dx < btnleft + this.addImg.width * ScreenDrawer.scale + 430 * ScreenDrawer.scale && dy >= ScreenDrawer.h - 53 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (5, MainScene.WM_BACK) ; 
        }
        // On an 854-wide screen the stage points are shifted up by 90 units instead of 55. Each
        // point's box is its map coordinate scaled by 0.95, padded by 5 units on each side around
        // the point image.
        if ( ScreenDrawer.w == 854 ) {
          Debug.Log ( "---------854---------" ) ; 
          for ( int i  = 0 ; i < 15 ; i++ ) {
            if ( MainScene.showpress && dx >= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dy >= left - 90 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dx <= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.width * ScreenDrawer.scale + 10 * ScreenDrawer.scale && dy <= left - 90 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale ) {
              // openStage counts unlocked stages, so stage i is open when i <= openStage - 1. With
              // openStage 3, stages 0 to 2 can be selected and stage 3 shows text 108. Either way
              // the method returns after the first point hit.
              if ( Game.openStage - 1 >= i ) {
                this.buttonAudio (  ) ; 
                MainScene.stageSelect = i ; 
              }
              else MainScene.showHit ( MainScene.txts [ 108 ] ) ; 
              return ; 
            }
          }
        }
        else {
          Debug.Log ( "---------other---------" ) ; 
          for ( int i  = 0 ; i < 15 ; i++ ) {
            if ( MainScene.showpress && dx >= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dy >= left - 55 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dx <= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.width * ScreenDrawer.scale + 10 * ScreenDrawer.scale && dy <= left - 55 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale ) {
              if ( Game.openStage - 1 >= i ) {
                this.buttonAudio (  ) ; 
                MainScene.stageSelect = i ; 
              }
              else MainScene.showHit ( MainScene.txts [ 108 ] ) ; 
              return ; 
            }
          }
        }
        // Star button at design (718, 131). It works only once openStage is at least 16; it
        // selects the last opened stage, starts the exit transition with stateGo 1 and saves
        // starslevel as 1.
        if ( MainScene.showpress && dx >= 718 * ScreenDrawer.scale && dy >= 131 * ScreenDrawer.scale && dx <= 718 * ScreenDrawer.scale + this.star2.width * ScreenDrawer.scale && dy <= 131 * ScreenDrawer.scale + this.star2.height * ScreenDrawer.scale ) {
          Debug.Log ( "---------oh---------" ) ; 
          if ( Game.openStage - 1 >= 15 ) {
            this.buttonAudio (  ) ; 
            MainScene.stageSelect = Game.openStage - 1 ; 
            MainScene.stateAction = MainScene.SA_OUT ; 
            MainScene.stateGo = 1 ; 
            Game.starslevel = 1 ; 
            PlayerPrefs.SetInt ( "starslevel", Game.starslevel ) ; 
          }
          else {
            MainScene.showHit ( MainScene.txts [ 108 ] ) ; 
            return ; 
          }
        }
      }
      // Second map screen, for stages 15..29. Its left value centres the pdl image.
      if ( MainScene.state == MainScene.ST_STAGEPDL ) {
        float left  = ( ScreenDrawer.w - this.pdl.width * ScreenDrawer.scale ) / 2 ; 
        // Star button at design (80, 460): selects openStage - 1, capped at 14. With openStage 20
        // that gives 14; with openStage 5 it gives 4. It then starts the exit transition with
        // starslevel saved as 0.
        if ( MainScene.showpress && dx >= 80 * ScreenDrawer.scale && dx <= 80 * ScreenDrawer.scale + this.star1.width * ScreenDrawer.scale && dy >= 154 * ScreenDrawer.scale + 306 * ScreenDrawer.scale && dy <= 154 * ScreenDrawer.scale + 306 * ScreenDrawer.scale + this.star1.height * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          if ( Game.openStage - 1 >= 15 ) MainScene.stageSelect = 14 ; 
          else MainScene.stageSelect = Game.openStage - 1 ; 
          MainScene.stateAction = MainScene.SA_OUT ; 
          MainScene.stateGo = 1 ; 
          Game.starslevel = 0 ; 
          PlayerPrefs.SetInt ( "starslevel", Game.starslevel ) ; 
        }
        float btnleft  = ( ScreenDrawer.w - 400 * ScreenDrawer.scale ) / 2 ; 
        if ( MainScene.showpress && MainScene.showWindow == false && dx > btnleft + 165 * ScreenDrawer.scale && dx < btnleft + this.addImg.width * ScreenDrawer.scale + 180 * ScreenDrawer.scale && dy >= ScreenDrawer.h - 53 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (6, MainScene.WM_BACK) ; 
        }
        if ( MainScene.showpress && MainScene.showWindow == false && dx > btnleft + 415 * ScreenDrawer.scale && dx < btnleft + this.addImg.width * ScreenDrawer.scale + 430 * ScreenDrawer.scale && dy >= ScreenDrawer.h - 53 * ScreenDrawer.scale ) {
          this.buttonAudio (  ) ; 
          MainScene.openWindow (5, MainScene.WM_BACK) ; 
        }
        // Stage points 15..29 respond only once openStage - 1 exceeds 14. The 854-wide layout
        // shifts them up by 80 units instead of 55.
        if ( ScreenDrawer.w == 854 ) {
          for ( int i  = 15 ; i < 30 ; i++ ) {
            if ( MainScene.showpress && dx >= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dy >= left - 80 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dx <= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.width * ScreenDrawer.scale + 10 * ScreenDrawer.scale && dy <= left - 80 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale && Game.openStage - 1 > 14 ) {
              // An open stage is selected and the loop goes on. A locked stage shows text 108 and
              // stops the loop, with return here and break in the other layout; since nothing
              // follows the loop, both end the press.
              if ( Game.openStage - 1 >= i ) {
                this.buttonAudio (  ) ; 
                MainScene.stageSelect = i ; 
              }
              else {
                MainScene.showHit ( MainScene.txts [ 108 ] ) ; 
                return ; 
              }
            }
          }
        }
        else {
          for ( int i  = 15 ; i < 30 ; i++ ) {
            if ( MainScene.showpress && dx >= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dy >= left - 55 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f - 5 * ScreenDrawer.scale && dx <= left - 55 * ScreenDrawer.scale + Game.mapx [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.width * ScreenDrawer.scale + 10 * ScreenDrawer.scale && dy <= left - 55 * ScreenDrawer.scale + Game.mapy [ i ] * ScreenDrawer.scale * 0.95f + this.pointImg.height * ScreenDrawer.scale + 10 * ScreenDrawer.scale && Game.openStage - 1 > 14 ) {
              if ( Game.openStage - 1 >= i ) {
                this.buttonAudio (  ) ; 
                MainScene.stageSelect = i ; 
              }
              else {
                MainScene.showHit ( MainScene.txts [ 108 ] ) ; 
                break ; 
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Starts a notice that drawHit shows for its next 80 calls, replacing any notice already
    /// showing.
    /// </summary>
    public static  void showHit ( string msg ) {
      MainScene.hitTimes = 80 ; 
      MainScene.hitStr = msg ; 
    }
    /// <summary>
    /// Acts only on the main screen with no window open and only if a press set one of the touched
    /// flags. The release must land inside the same button area as the press.
    /// </summary>
    public virtual void touchReleased ( int dx , int dy ) {
      if ( MainScene.state == MainScene.ST_MAIN && MainScene.showWindow == false ) if ( MainScene.gcTouched == true || MainScene.gcTouched1 == true || MainScene.gcTouched2 == true || MainScene.gcTouched3 == true || MainScene.starttouched == true || MainScene.abouttouched == true || MainScene.moregamestouched == true ) {
        // Start is confirmed only if starttouched was set and the release is still over the
        // button. It begins the exit transition, disables further presses and sets presstimes to
        // 50.
        if ( MainScene.starttouched == true && dx > ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 10 * ScreenDrawer.scale && dx < ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 10 * ScreenDrawer.scale + this.start [ 0 ].width * 0.7f * ScreenDrawer.scale && dy > 280 * ScreenDrawer.scale && dy < 280 * ScreenDrawer.scale + this.start [ 0 ].height * 0.7f * ScreenDrawer.scale ) {
          MainScene.stateAction = MainScene.SA_OUT ; 
          MainScene.showpress = false ; 
          MainScene.presstimes = 50 ; 
        }
          int buttonX  = 0 ; 
          int buttonY  = 0 ; 
          // Width split matching touchPressed: unscaled 90% sizes above 500, scaled sizes
          // otherwise. These checks need only some touched flag, not the specific one for the
          // button.
          if ( ScreenDrawer.w > 500 ) {
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f - this.about [ 0 ].width * 0.9f) ; 
            buttonY = (int)(ScreenDrawer.h - this.about [ 0 ].height * 0.9f) ; 
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.about [ 0 ].width * 0.9f && dy > buttonY && dy < buttonY + this.about [ 0 ].height * 0.9f ) {
              // About reloads the saved game before opening window 12, so that window reflects the
              // stored values.
              Game.loadGame (  ) ; 
              MainScene.openWindow (12, MainScene.WM_BACK) ; 
            }
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f) ; 
            buttonY = (int)(ScreenDrawer.h - this.moregames [ 0 ].height * 0.9f) ; 
            // More games opens an external page in the browser; both branches of the width test
            // pass the same address.
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.moregames [ 0 ].width * 0.9f && dy > buttonY && dy < buttonY + this.moregames [ 0 ].height * 0.9f ) if ( ScreenDrawer.w == 1024 ) Application.OpenURL ( "http://wapgame.189.cn" ) ; 
            else Application.OpenURL ( "http://wapgame.189.cn" ) ; 
          }
          else {
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale - this.about [ 0 ].width * 0.9f * ScreenDrawer.scale) ; 
            buttonY = (int)(ScreenDrawer.h - this.about [ 0 ].height * ScreenDrawer.scale) ; 
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.about [ 0 ].width * 0.9f * ScreenDrawer.scale && dy > buttonY && dy < buttonY + this.about [ 0 ].height * 0.9f * ScreenDrawer.scale ) {
              Game.loadGame (  ) ; 
              MainScene.openWindow (12, MainScene.WM_BACK) ; 
            }
            buttonX = (int)(ScreenDrawer.w - this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale) ; 
            buttonY = (int)(ScreenDrawer.h - this.moregames [ 0 ].height * 0.9f * ScreenDrawer.scale) ; 
            if ( MainScene.showpress && dx > buttonX && dx < buttonX + this.moregames [ 0 ].width * 0.9f * ScreenDrawer.scale && dy > buttonY && dy < buttonY + this.moregames [ 0 ].height * 0.9f * ScreenDrawer.scale ) if ( ScreenDrawer.w == 1024 ) Application.OpenURL ( "http://wapgame.189.cn" ) ; 
            else Application.OpenURL ( "http://wapgame.189.cn" ) ; 
          }
      }
      // All press flags are cleared on every release, in every state, so a press that ends outside
      // its button is cancelled and the next press starts clean.
      MainScene.gcTouched = false ; 
      MainScene.gcTouched1 = false ; 
      MainScene.gcTouched2 = false ; 
      MainScene.gcTouched3 = false ; 
      MainScene.starttouched = false ; 
      MainScene.abouttouched = false ; 
      MainScene.moregamestouched = false ; 
      MainScene.racetouched = false ; 
      MainScene.bettouched = false ; 
      MainScene.gifttouched = false ; 
      MainScene.freeTouched = false ; 
    }
    /// <summary>
    /// Advances the animation counters and derives frame indices, moving one frame every 7 ticks.
    /// With a counter of 35, 35 / 7 gives 5, and indexOfImg2 becomes 5 % 4 = 1.
    /// </summary>
    public virtual void FixedUpdate1 () {
      curCounter ++;
      // The start animation cycles over start.Length - 1 frames, so the last element of start is
      // left out of the rotation.
      indexOfImg = (int) (curCounter / 7 % (this.start.Length - 1));
      curCounter1 ++;
      indexOfImg1 = (int) (curCounter1 / 7 % this.flashlight.Length);
      curCounter2 ++;
      indexOfImg2 = (int) (curCounter2 / 7 % 4);
    }
    /// <summary>
    /// Draws the animated start button for the frame picked by FixedUpdate1.
    /// </summary>
    public virtual void Drawbutton () {
      // The five start textures load together the first time start[0] is found empty. This relies
      // on start already holding at least five slots.
      if ( this.start [ 0 ] == null ) {
        this.start [ 0 ] = (Texture2D)Resources.Load ( "GUI/start1" , typeof(Texture2D) ) ; 
        this.start [ 1 ] = (Texture2D)Resources.Load ( "GUI/start2" , typeof(Texture2D) ) ; 
        this.start [ 2 ] = (Texture2D)Resources.Load ( "GUI/start3" , typeof(Texture2D) ) ; 
        this.start [ 3 ] = (Texture2D)Resources.Load ( "GUI/start4" , typeof(Texture2D) ) ; 
        this.start [ 4 ] = (Texture2D)Resources.Load ( "GUI/start5" , typeof(Texture2D) ) ; 
      }
        // Every frame is drawn at the same point: 60 scaled units left of the button's centred
        // origin and 300 scaled units down. An index outside 0..4 matches no case, so nothing is
        // drawn that frame.
        switch ( this.indexOfImg ) {
          case 0 : 
            ScreenDrawer.drawImage3 ( this.start [ 0 ] , (int)( ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 60 * ScreenDrawer.scale ) , (int)( 300 * ScreenDrawer.scale ) ) ; 
            break ; 
          case 1 : 
            ScreenDrawer.drawImage3 ( this.start [ 1 ] , (int)( ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 60 * ScreenDrawer.scale ) , (int)( 300 * ScreenDrawer.scale ) ) ; 
            break ; 
          case 2 : 
            ScreenDrawer.drawImage3 ( this.start [ 2 ] , (int)( ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 60 * ScreenDrawer.scale ) , (int)( 300 * ScreenDrawer.scale ) ) ; 
            break ; 
          case 3 : 
            ScreenDrawer.drawImage3 ( this.start [ 3 ] , (int)( ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 60 * ScreenDrawer.scale ) , (int)( 300 * ScreenDrawer.scale ) ) ; 
            break ; 
          case 4 : 
            ScreenDrawer.drawImage3 ( this.start [ 4 ] , (int)( ( ScreenDrawer.w - 250 * ScreenDrawer.scale ) / 2 - 60 * ScreenDrawer.scale ) , (int)( 300 * ScreenDrawer.scale ) ) ; 
            break ; 
        }
    }
}
