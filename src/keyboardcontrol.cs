/*
 * Turns keyboard input into the messages the on-screen controls send, routed by the playerstate
 * string of the gamemanager on the same object. A and D steer the joystick in "freeact" or send
 * repeat presses in "repeat". W and S press the move button in "freeact" and release it in "move".
 * Space forwards press and release to the hand UI, and LeftShift lowers the steering speed.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class keyboardcontrol : MonoBehaviour
{
    public GameObject ui_smi;

    public GameObject ui_save;

    public GameObject ui_struggle;

    public GameObject ui_hand;

    public GameObject ui_foot;

    private float ww;

    private float hh;

    private GameObject playerspot;

    private GameObject joystick;

    /// <summary>
    /// These four flags hold which keys are down between frames. They are set on GetKeyDown and
    /// cleared on GetKeyUp.
    /// </summary>
    private bool astate;

    private bool dstate;

    private bool wstate;

    private bool sstate;

    /// <summary>
    /// Steering magnitude: 0.8 normally and 0.3 while LeftShift is held.
    /// </summary>
    private float adspeed;

    public keyboardcontrol()
    {
        adspeed = 0.8f;
    }

    public virtual void Start()
    {
        ww = Screen.width;
        hh = Screen.height;
        playerspot = GameObject.FindGameObjectWithTag("playerspot");
        joystick = GameObject.FindGameObjectWithTag("joystick");
    }

    public virtual void Update()
    {
        // flag is always true, so each comparison with it is the same as testing the bool.
        bool flag = true;
        if (Input.GetKeyDown(KeyCode.A))
        {
            astate = true;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            dstate = true;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            wstate = true;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            sstate = true;
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            astate = false;
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            dstate = false;
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            wstate = false;
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            sstate = false;
        }
        // While A is held, a message is sent every frame, not only on press. In "repeat" this
        // means repeat_l fires each frame.
        if (astate == flag)
        {
            if (gameObject.GetComponent<gamemanager>().playerstate == "freeact")
            {
                joystick.SendMessage("xmove", -adspeed);
            }
            else if (gameObject.GetComponent<gamemanager>().playerstate == "repeat")
            {
                ui_struggle.SendMessage("repeat_l");
            }
        }
        else if (gameObject.GetComponent<gamemanager>().playerstate == "freeact" && !dstate)
        {
            joystick.SendMessage("xmove", 0f);
        }
        // If both keys are held in "freeact", -adspeed is sent and then +adspeed. The later
        // message wins.
        if (dstate == flag)
        {
            if (gameObject.GetComponent<gamemanager>().playerstate == "freeact")
            {
                joystick.SendMessage("xmove", adspeed);
            }
            else if (gameObject.GetComponent<gamemanager>().playerstate == "repeat")
            {
                ui_struggle.SendMessage("repeat_r");
            }
        }
        else if (gameObject.GetComponent<gamemanager>().playerstate == "freeact" && !astate)
        {
            joystick.SendMessage("xmove", 0f);
        }
        // Speed changes here affect only the next frame, because this frame's xmove has already
        // been sent.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            adspeed = 0.3f;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            adspeed = 0.8f;
        }
        // S and W act the same: the joystick is stopped, then the move button is pressed. On
        // release, movebackcliprelease is sent only if the state has become "move".
        if (Input.GetKeyDown(KeyCode.S))
        {
            Debug.Log("S Press");
            if (gameObject.GetComponent<gamemanager>().playerstate == "freeact")
            {
                joystick.SendMessage("xmove", 0f);
                ui_foot.SendMessage("movebtnpress");
            }
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            Debug.Log("S Up");
            if (gameObject.GetComponent<gamemanager>().playerstate == "move")
            {
                ui_foot.SendMessage("movebackcliprelease");
            }
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            Debug.Log("W Press  " + gameObject.GetComponent<gamemanager>().playerstate);
            if (gameObject.GetComponent<gamemanager>().playerstate == "freeact")
            {
                joystick.SendMessage("xmove", 0f);
                ui_foot.SendMessage("movebtnpress");
            }
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            Debug.Log("W Up");
            if (gameObject.GetComponent<gamemanager>().playerstate == "move")
            {
                ui_foot.SendMessage("movebackcliprelease");
            }
        }
        // Space press and release go to ui_hand as separate messages, one per edge.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ui_hand.SendMessage("trybtnpress");
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            ui_hand.SendMessage("spacerelease");
        }
    }

    public virtual void Main()
    {
    }
}
