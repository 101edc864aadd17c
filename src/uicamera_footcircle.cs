/*
 * Drives the bottom-corner HUD on the overlay stage: an hp circle sized by hp, door circles for
 * the current path, a language-flag pause button, save-point and unlimit buttons, and a road-name
 * bar. Mouse handlers forward presses to the parent object by SendMessage (moverequest,
 * movestoprequest, savepointpress, escapepress), or to billingame for purchases. Clips are found
 * and removed by their stage child names, so each name stands for one live clip at a time. Start
 * must run before any other method, because all of them use the stage and the scale factors.
 */
using System;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.swf;

[Serializable]
public class uicamera_footcircle : MonoBehaviour
{
    public void Start()
    {
        // visiblehp starts equal to the hpinit(140) argument, so the first call plays no damage
        // flash.
        this.visiblehp = 140;
        this.stage = this.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
        this.ww = Screen.width;
        this.hh = Screen.height;
        this.per_x = this.ww / 1280;
        this.per_y = this.hh / 800;
        this.footcircle = new MovieClip("Flashs/footcircle.swf:" + "footcircle_background");
        this.footcircle_ad = new MovieClip("Flashs/footcircle.swf:" + "footcircle_ad");
        this.hpcircle = new MovieClip("Flashs/footcircle.swf:" + "hpcircle");
        this.footcircle.name = "footcircle";
        this.hpcircle.name = "hpcircle";
        this.footswfinit(this.footcircle);
        this.footswfinit(this.hpcircle);
        this.hpinit(140f);
        this.pausebuttoninit();
        // Only "web" and "ste" devices show the ad circle; devicename also picks the "_pc" or
        // "_and" variant of the door symbols.
        if (PlayerPrefs.GetString("device") == "web" || PlayerPrefs.GetString("device") == "ste")
        {
            this.devicename = "pc";
            this.footswfinit(this.footcircle_ad);
        }
        else
        {
            this.devicename = "and";
        }
        this.roadnamebar = new MovieClip("Flashs/footcircle.swf:roadname");
        this.roadnamebar.x = this.ww / 2;
        this.roadnamebar.y = 10;
        this.roadnamebar.gotoAndStop(1);
        this.stage.addChild(this.roadnamebar);
    }

    public void googleplaybtnpress()
    {
    }

    public void appstorebtnpress()
    {
    }

    /// <summary>
    /// Removes any previous pair first, so repeated calls do not stack duplicates. Both clips use
    /// per_x on both axes to keep their aspect ratio. The flag shows the frame given by langnumber.
    /// The frame is added after the flag, so it sits on top and takes the mouse press.
    /// </summary>
    public void pausebuttoninit()
    {
        this.removeswf("pausebutton");
        this.removeswf("pausebuttonframe");
        this.pausebutton = new MovieClip("Flashs/intro.swf:" + "flags");
        this.pausebuttonframe = new MovieClip("Flashs/intro.swf:" + "flagframe");
        this.pausebutton.x = 60f * this.per_x;
        this.pausebutton.y = 90f * this.per_y;
        this.pausebutton.scaleX = this.per_x * 0.7f;
        this.pausebutton.scaleY = this.per_x * 0.7f;
        this.pausebutton.name = "pausebutton";
        this.pausebutton.gotoAndStop(PlayerPrefs.GetInt("langnumber"));
        this.stage.addChild(this.pausebutton);
        this.pausebuttonframe.x = this.pausebutton.x;
        this.pausebuttonframe.y = this.pausebutton.y;
        this.pausebuttonframe.scaleX = this.per_x * 0.7f;
        this.pausebuttonframe.scaleY = this.per_x * 0.7f;
        this.pausebuttonframe.name = "pausebuttonframe";
        this.pausebuttonframe.gotoAndStop(this.pausebuttonframe.totalFrames);
        this.pausebuttonframe.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "pausebuttonpress");
        this.stage.addChild(this.pausebuttonframe);
    }

    /// <summary>
    /// Ignores its argument and always removes the current door circle.
    /// </summary>
    public void pathfard(GameObject path)
    {
        this.stage.removeChild(this.stage.getChildByName("inoutcircle"));
    }

    /// <summary>
    /// Anchors a clip 156 units from the left and 140 units from the bottom. Both offsets use
    /// per_x, so the anchor scales with screen width only.
    /// </summary>
    public void footswfinit(MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x;
        targetswf.scaleY = this.per_x;
        targetswf.x = 156f * this.per_x;
        targetswf.y = this.hh - 140f * this.per_x;
        this.stage.addChild(targetswf);
    }

    /// <summary>
    /// Covers the whole screen at eight times the scale, centred on it.
    /// </summary>
    public void screenswfinit(MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x * 8f;
        targetswf.scaleY = this.per_y * 8f;
        targetswf.x = this.ww / 2;
        targetswf.y = this.hh / 2;
        targetswf.buttonMode = false;
        this.stage.addChild(targetswf);
    }

    /// <summary>
    /// Characters 5 and 6 of the path name select the door symbols. If they are "in" on a pc
    /// device, the active clip is footcircle.swf:doorin_active_pc. Names shorter than 7 characters
    /// make Substring throw. The appear clip is added first, so the clickable active clip is drawn
    /// above it.
    /// </summary>
    public void localpathing(GameObject path)
    {
        if (this.stage.getChildByName("inoutcircle") != null)
        {
            this.stage.removeChild(this.stage.getChildByName("inoutcircle"));
        }

        this.localpath = path;
        Debug.Log(path.name.Substring(5, 2) + "_active" + this.devicename);
        this.inoutcircle = new MovieClip("Flashs/footcircle.swf:door" + path.name.Substring(5, 2) + "_active_" + this.devicename);
        this.appearcircle = new MovieClip("Flashs/footcircle.swf:door" + path.name.Substring(5, 2) + "_appear");
        this.inoutcircle.name = "inoutcircle";
        this.inoutcircle.buttonMode = true;
        this.inoutcircle.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "movebtnpress");
        this.appearcircle.name = "appearcircle";
        this.appearcircle.addEventListener(CEvent.ENTER_FRAME, delegate
        {
            this.appeardelete();
        });
        this.appearcircle.looping = false;
        this.appearcircle.buttonMode = false;
        this.footswfinit(this.appearcircle);
        this.footswfinit(this.inoutcircle);
    }

    /// <summary>
    /// Builds the clip from localpath rather than the argument, so localpathing must have run
    /// first. The full-screen fade sends movestoprequest when the mouse is released on it.
    /// </summary>
    public void movestartassent(GameObject targetpath)
    {
        this.movingcircle = new MovieClip("Flashs/footcircle.swf:door" + this.localpath.name.Substring(5, 2) + "_try");
        this.movingcircle.name = "movingcircle";
        this.movingcircle.buttonMode = false;
        this.footswfinit(this.movingcircle);
        this.movebackclip = new MovieClip("Flashs/footcircle.swf:" + "blackin");
        this.movebackclip.looping = false;
        this.movebackclip.name = "movebackclip";
        this.screenswfinit(this.movebackclip);
        this.movebackclip.buttonMode = true;
        this.movebackclip.addGameObjectEventListener(MouseEvent.MOUSE_UP, this.gameObject, "movebackcliprelease");
    }

    public void movebackcliprelease()
    {
        this.gameObject.transform.parent.gameObject.SendMessage("movestoprequest");
    }

    /// <summary>
    /// The clip does not loop, so it is removed just before its final frame.
    /// </summary>
    public void appeardelete()
    {
        if (this.appearcircle.currentFrame >= this.appearcircle.totalFrames - 2)
        {
            this.removeswf("appearcircle");
        }
    }

    public void impactdelete()
    {
        if (this.hpimpactcircle.currentFrame >= this.hpimpactcircle.totalFrames - 2)
        {
            this.removeswf("hpimpactcircle");
        }
    }

    public void removeswf(string namae)
    {
        if (this.stage.getChildByName(namae) != null)
        {
            this.stage.removeChild(this.stage.getChildByName(namae));
        }
    }

    /// <summary>
    /// Removes only the clips used while moving; the door circle stays on screen.
    /// </summary>
    public void movestopassent()
    {
        this.removeswf("movingcircle");
        this.removeswf("movebackclip");
        this.removeswf("appearcircle");
    }

    public void movebtnpress()
    {
        // getChildByName must find the door circle here, because its result is dereferenced
        // directly.
        if (this.stage.getChildByName("inoutcircle").name != null)
        {
            this.gameObject.transform.parent.gameObject.SendMessage("moverequest", this.localpath);
        }
    }

    /// <summary>
    /// Circle scale is 0.1 + hp / 100, so 140 hp gives 1.5 and 50 hp gives 0.6. A damage flash
    /// plays only when hp drops below the last value shown.
    /// </summary>
    public void hpinit(float num)
    {
        this.stage.getChildByName("hpcircle").scaleX = 0.1f + num / 100f;
        this.stage.getChildByName("hpcircle").scaleY = 0.1f + num / 100f;
        if (this.visiblehp > num)
        {
            this.hpimpactcircle = new MovieClip("Flashs/footcircle.swf:" + "hpcircle_damage_run");
            this.hpimpactcircle.name = "hpimpactcircle";
            this.hpimpactcircle.addEventListener(CEvent.ENTER_FRAME, delegate
            {
                this.impactdelete();
            });
            this.hpimpactcircle.looping = false;
            this.hpimpactcircle.buttonMode = false;
            this.footswfinit(this.hpimpactcircle);
            this.hpimpactcircle.scaleX = 0.1f + num / 100f;
            this.hpimpactcircle.scaleY = 0.1f + num / 100f;
        }

        this.visiblehp = num;
    }

    /// <summary>
    /// footswfinit sets the anchor first; the button is then moved to bottom-centre at 640, 660 in
    /// layout units.
    /// </summary>
    public void savepillarenter()
    {
        this.savepointbtn = new MovieClip("Flashs/save.swf:" + "pointbtn");
        this.savepointbtn.name = "pointbtn";
        this.savepointbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "savepointbtnpress");
        this.footswfinit(this.savepointbtn);
        this.savepointbtn.x = 640f * this.per_x;
        this.savepointbtn.y = 660f * this.per_y;
        this.savepointbtn.looping = false;
    }

    public void savepillarexit()
    {
        this.removeswf("pointbtn");
    }

    public void savepointbtnpress()
    {
        this.transform.parent.gameObject.SendMessage("savepointpress");
    }

    public void pausebuttonpress()
    {
        this.transform.parent.gameObject.SendMessage("escapepress");
    }

    public void movesuccessbefore()
    {
        // Clearing localpath makes the removal happen once per path.
        if (this.localpath != null)
        {
            this.pathfard(this.localpath);
            this.localpath = null;
        }
    }

    /// <summary>
    /// Drops the first five characters and matches the rest against fixed names. For example,
    /// "xxxxxhouse2f" selects frame 8. A name that matches nothing leaves the bar on its current
    /// frame, and names shorter than five characters make Substring throw.
    /// </summary>
    public void showroadname(string name)
    {
        Debug.Log(name.Substring(5, name.Length - 5));
        if (name.Substring(5, name.Length - 5) == "_land")
        {
            this.roadnamebar.gotoAndStop(1);
        }

        if (name.Substring(5, name.Length - 5) == "rescue1f")
        {
            this.roadnamebar.gotoAndStop(2);
        }

        if (name.Substring(5, name.Length - 5) == "rescue2f")
        {
            this.roadnamebar.gotoAndStop(3);
        }

        if (name.Substring(5, name.Length - 5) == "rescue1f_inforoom")
        {
            this.roadnamebar.gotoAndStop(4);
        }

        if (name.Substring(5, name.Length - 5) == "rescue2f_leftroom")
        {
            this.roadnamebar.gotoAndStop(5);
        }

        if (name.Substring(5, name.Length - 5) == "rescue2f_rightroom")
        {
            this.roadnamebar.gotoAndStop(6);
        }

        if (name.Substring(5, name.Length - 5) == "house1f")
        {
            this.roadnamebar.gotoAndStop(7);
        }

        if (name.Substring(5, name.Length - 5) == "house2f")
        {
            this.roadnamebar.gotoAndStop(8);
        }

        if (name.Substring(5, name.Length - 5) == "house3f")
        {
            this.roadnamebar.gotoAndStop(9);
        }

        if (name.Substring(5, name.Length - 5) == "house1f_kitchen")
        {
            this.roadnamebar.gotoAndStop(10);
        }

        if (name.Substring(5, name.Length - 5) == "house2f_bedroom")
        {
            this.roadnamebar.gotoAndStop(11);
        }
    }

    /// <summary>
    /// Uses the same layout as the save button; presses are handled by unlimitbtnpress.
    /// </summary>
    public void blocenter()
    {
        this.unlimitbtn = new MovieClip("Flashs/intro.swf:" + "btn_getunlimit");
        this.unlimitbtn.name = "unlimitbtn";
        this.unlimitbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "unlimitbtnpress");
        this.footswfinit(this.unlimitbtn);
        this.unlimitbtn.x = 640f * this.per_x;
        this.unlimitbtn.y = 660f * this.per_y;
        this.unlimitbtn.looping = false;
    }

    public void blocexit()
    {
        this.removeswf("unlimitbtn");
    }

    public void unlimitbtnpress()
    {
        Debug.Log("Buy!!");
        this.billingame.SendMessage("buybtnpress");
    }

    public void Main()
    {
    }

    private float ww;

    private float hh;

    private float per_x;

    private float per_y;

    private Stage stage;

    public GameObject localpath;

    /// <summary>
    /// The hp value last drawn by hpinit; it is compared with the next value to decide whether to
    /// flash damage.
    /// </summary>
    private float visiblehp;

    public GameObject billingame;

    public MovieClip footcircle;

    public MovieClip doorin_active;

    public MovieClip doorout_active;

    public MovieClip doorin_appear;

    public MovieClip doorout_appear;

    public MovieClip doorin_try;

    public MovieClip doorout_try;

    public MovieClip hpcircle;

    public MovieClip inoutcircle;

    public MovieClip appearcircle;

    public MovieClip movingcircle;

    public MovieClip movebackclip;

    public MovieClip hpimpactcircle;

    public MovieClip pausebutton;

    public MovieClip pausebuttonframe;

    /// <summary>
    /// "pc" or "and"; it forms the suffix of the active door symbol name.
    /// </summary>
    public string devicename;

    public MovieClip footcircle_ad;

    public MovieClip savepointbtn;

    public MovieClip roadnamebar;

    public MovieClip unlimitbtn;
}
