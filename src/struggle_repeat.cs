/*
 * Runs a button-mashing struggle on the overlay stage: two copies of one background start above
 * and below the screen, offset by the player's hp, and close in every frame while a power gauge
 * drains. repeatgo reads hp and level from the parent's gamemanager, builds the clips and starts
 * toplift through the top clip's ENTER_FRAME. Presses through repeat_l and repeat_r reach
 * btnpress, which raises power and pushes the clips apart. If the top clip sinks past 400 scaled
 * units, the parent receives gameover; if it is pushed above -180, the tagged gamemanager receives
 * struggleoff with hp. Start must run first, since every method uses the stage and the scale
 * factors.
 */
using System;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.swf;

[Serializable]
public class struggle_repeat : MonoBehaviour
{
    /// <summary>
    /// Caches the stage and the factors that map a 1280x800 layout onto the real screen; a
    /// 1920x1200 screen gives per_x = per_y = 1.5.
    /// </summary>
    public void Start()
    {
        this.stage = this.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
        this.ww = Screen.width;
        this.hh = Screen.height;
        this.per_x = this.ww / 1280;
        this.per_y = this.hh / 800;
    }

    /// <summary>
    /// A name with no matching child does nothing, so repeatclear can ask for clips that are
    /// already gone.
    /// </summary>
    public void removeswf(string namae)
    {
        if (this.stage.getChildByName(namae) != null)
        {
            this.stage.removeChild(this.stage.getChildByName(namae));
        }
    }

    /// <summary>
    /// Converts the clip's preset layout coordinates into screen pixels, so callers must set x and
    /// y before this call, not after. The clip is added stopped, with looping off.
    /// </summary>
    public void swfinit(MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x;
        targetswf.scaleY = this.per_y;
        this.stage.addChild(targetswf);
        targetswf.looping = false;
        targetswf.stop();
        targetswf.x = targetswf.x * this.per_x;
        targetswf.y = targetswf.y * this.per_y;
    }

    /// <summary>
    /// Uses double the screen scale and centres the clip horizontally; y is left for the caller to
    /// set.
    /// </summary>
    public void screeninit(MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x * 2f;
        targetswf.scaleY = this.per_y * 2f;
        targetswf.looping = false;
        targetswf.stop();
        targetswf.x = this.ww / 2;
        this.stage.addChild(targetswf);
    }

    public void oneshotsound(string namae)
    {
        this.oneshotsoundclip = (AudioClip)Resources.Load("sound/" + namae);
        AudioSource.PlayClipAtPoint(this.oneshotsoundclip, this.transform.position, 1f);
    }

    /// <summary>
    /// The top copy is flipped on both axes so it mirrors the bottom one. hp pushes both copies
    /// outward: with myhp 100, top y is -50 and bottom y is hh + 50, which leaves more room before
    /// they meet. Both buttons share one symbol, tinted blue on the left and red on the right.
    /// </summary>
    public void repeatswfload()
    {
        this.closingtop = new MovieClip("Flashs/struggle_repeat.swf:closingbg");
        this.screeninit(this.closingtop);
        this.closingtop.scaleX = this.closingtop.scaleX * -1f;
        this.closingtop.scaleY = this.closingtop.scaleY * -1f;
        this.closingtop.addEventListener(CEvent.ENTER_FRAME, delegate
        {
            this.toplift();
        });
        this.closingtop.name = "closingtop";
        this.closingtop.y = (float)(50.0 - this.myhp);
        this.closingbottom = new MovieClip("Flashs/struggle_repeat.swf:closingbg");
        this.screeninit(this.closingbottom);
        this.closingbottom.name = "closingbottom";
        this.closingbottom.y = (float)(this.hh - 50.0 + this.myhp);
        this.powguage = new MovieClip("Flashs/struggle_repeat.swf:powguage");
        this.powguage.name = "powguage";
        this.powguage.x = 640f;
        this.powguage.y = 710f;
        this.swfinit(this.powguage);
        this.btn_left = new MovieClip("Flashs/struggle_repeat.swf:btn");
        this.btn_left.x = 225f;
        this.btn_left.y = 630f;
        this.btn_left.colorTransform = new Vector4(0f, 0f, 0.8f, 1f);
        this.btn_left.name = "btn_left";
        this.swfinit(this.btn_left);
        this.btn_right = new MovieClip("Flashs/struggle_repeat.swf:btn");
        this.btn_right.x = 1055f;
        this.btn_right.y = 630f;
        this.btn_right.colorTransform = new Vector4(0.8f, 0f, 0f, 1f);
        this.btn_right.name = "btn_right";
        this.swfinit(this.btn_right);
    }

    /// <summary>
    /// Only acts while the parent's playerstate is "repeat". Each press builds a fresh flash clip
    /// over the button, and leftdelete removes it when it ends.
    /// </summary>
    public void repeat_l()
    {
        if (this.transform.parent.GetComponent<gamemanager>().playerstate == "repeat")
        {
            this.btnflash_left = new MovieClip("Flashs/struggle_repeat.swf:btnflash");
            this.btnflash_left.colorTransform = new Vector4(0f, 0f, 0.8f, 1f);
            this.swfinit(this.btnflash_left);
            this.btnflash_left.x = this.btn_left.x;
            this.btnflash_left.y = this.btn_left.y;
            this.btnflash_left.gotoAndPlay(2);
            this.btnflash_left.name = "btnflash_left";
            this.btnflash_left.addEventListener(CEvent.ENTER_FRAME, delegate
            {
                this.leftdelete();
            });
            this.btn_left.gotoAndPlay(2);
            this.btnpress();
        }
    }

    public void repeat_r()
    {
        if (this.transform.parent.GetComponent<gamemanager>().playerstate == "repeat")
        {
            this.btnflash_right = new MovieClip("Flashs/struggle_repeat.swf:btnflash");
            this.btnflash_right.colorTransform = new Vector4(0.8f, 0f, 0f, 1f);
            this.swfinit(this.btnflash_right);
            this.btnflash_right.x = this.btn_right.x;
            this.btnflash_right.y = this.btn_right.y;
            this.btnflash_right.gotoAndPlay(2);
            this.btnflash_right.name = "btnflash_right";
            this.btnflash_right.addEventListener(CEvent.ENTER_FRAME, delegate
            {
                this.rightdelete();
            });
            this.btn_right.gotoAndPlay(2);
            this.btnpress();
        }
    }

    /// <summary>
    /// myhp must be read before repeatswfload, because the clip positions use it. Power starts at
    /// hp / 7, so 70 hp gives power 10 and shows the gauge frame labelled "10".
    /// </summary>
    public void repeatgo()
    {
        this.btncount = 0;
        this.myhp = this.transform.parent.GetComponent<gamemanager>().myhp;
        this.locallevel = this.transform.parent.GetComponent<gamemanager>().workprocess;
        this.repeatswfload();
        this.power = this.myhp / 7;
        this.powguage.gotoAndStop(Mathf.Round(this.power).ToString());
    }

    /// <summary>
    /// Checked on every frame of the flash; it is removed once it reaches its last frame or the one
    /// before.
    /// </summary>
    public void leftdelete()
    {
        if (this.btnflash_left.currentFrame >= this.btnflash_left.totalFrames - 1)
        {
            this.removeswf("btnflash_left");
        }
    }

    public void rightdelete()
    {
        if (this.btnflash_right.currentFrame >= this.btnflash_right.totalFrames - 1)
        {
            this.removeswf("btnflash_right");
        }
    }

    /// <summary>
    /// Each frame moves both clips inward by (1.3 + difficulty + 0.2 * level - 0.027 * power) *
    /// per_y. With difficulty 0, level 0 and power 10, that is 1.03 units per frame, so higher
    /// power slows the squeeze. Power then decays by 0.06 + 0.025 * level. A frame that starts with
    /// power at or below zero clamps it to 0. The gauge frame label is the rounded power.
    /// </summary>
    public void toplift()
    {
        this.closingtop.y = this.closingtop.y + (1.3f + PlayerPrefs.GetInt("difficult") + (this.locallevel * 0.2f - this.power * 0.027f)) * this.per_y;
        this.closingbottom.y = this.closingbottom.y - (1.3f + PlayerPrefs.GetInt("difficult") + (this.locallevel * 0.2f - this.power * 0.027f)) * this.per_y;
        if (this.power > 0)
        {
            this.power -= 0.06f + this.locallevel * 0.025f;
        }
        else
        {
            this.power = 0f;
        }

        this.powguage.gotoAndStop(Mathf.Round(this.power).ToString());
        // 400 is the middle of the 800-unit layout height, so the top clip has reached the centre.
        if (this.closingtop.y > 400f * this.per_y)
        {
            this.closingtop.removeEventListener(CEvent.ENTER_FRAME, delegate
            {
                this.toplift();
            });
            this.repeatclear();
            this.transform.parent.SendMessage("gameover");
        }
    }

    /// <summary>
    /// Below 19, a press adds 1 + 0.025 * level + 0.02 * btncount, so later presses count for more,
    /// and resets bonus. At 19 or more, the press computes a burst of 22 + 0.04 * level + bonus,
    /// pushes the clips apart by burst / 2.8, plays their second frame and pins power at 21. Either
    /// way, the clips are then pushed apart by power / 4; with power 21, that is 5.25 units.
    /// </summary>
    public void btnpress()
    {
        this.btncount++;
        if (this.power < 19)
        {
            this.power += 1 + this.locallevel * 0.025f + this.btncount * 0.02f;
            this.bonus = 0f;
        }
        else
        {
            this.bonus += 0.06f + this.btncount * 0.05f;
            this.power = 22 + this.locallevel * 0.04f + this.bonus;
            this.closingtop.y = this.closingtop.y - this.power / 2.8f * this.per_y;
            this.closingbottom.y = this.closingbottom.y + this.power / 2.8f * this.per_y;
            this.closingtop.gotoAndPlay(2);
            this.closingbottom.gotoAndPlay(2);
            this.power = 21;
            // The top clip has been pushed far enough off screen to win the struggle.
            if (this.closingtop.y < -180f * this.per_y)
            {
                GameObject.FindGameObjectWithTag("gamemanager").SendMessage("struggleoff", this.myhp);
                this.repeatclear();
            }
        }

        this.closingtop.y = this.closingtop.y - this.power / 4 * this.per_y;
        this.closingbottom.y = this.closingbottom.y + this.power / 4 * this.per_y;
        // The integer overload of Random.Range excludes the upper bound, so this picks one of the
        // sounds tak0 to tak6.
        int taknumber = UnityEngine.Random.Range(0, 7);
        this.oneshotsound("tak" + taknumber.ToString());
    }

    /// <summary>
    /// Removes every struggle clip by its stage name, whichever of them are still present.
    /// </summary>
    public void repeatclear()
    {
        this.removeswf("btn_left");
        this.removeswf("btn_right");
        this.removeswf("btnflash_left");
        this.removeswf("btnflash_right");
        this.removeswf("closingtop");
        this.removeswf("closingbottom");
        this.removeswf("powguage");
    }

    public void Main()
    {
    }

    private float ww;

    private float hh;

    private float per_x;

    private float per_y;

    private Stage stage;

    public AudioClip badsound;

    public AudioClip sucesssound;

    public AudioClip clearsound;

    public MovieClip btn_left;

    public MovieClip btnflash_left;

    public MovieClip btn_right;

    public MovieClip btnflash_right;

    public MovieClip closingtop;

    public MovieClip closingbottom;

    public MovieClip gameovertext;

    public MovieClip powguage;

    public float locallevel;

    public float myhp;

    /// <summary>
    /// Raised by presses and drained each frame; its rounded value names the gauge frame to show.
    /// </summary>
    public float power;

    /// <summary>
    /// Grows by 0.06 + 0.05 * btncount for each press made at or above the 19 threshold, and
    /// returns to 0 on any press below it.
    /// </summary>
    private float bonus;

    /// <summary>
    /// Counts presses since repeatgo; it scales both the power gain and the bonus.
    /// </summary>
    private int btncount;

    private AudioClip oneshotsoundclip;
}
