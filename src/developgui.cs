/*
 * Provides an on-screen panel and number-pad hotkeys that drive game functions by sending messages
 * to the manager object and its children. Start records the screen size, waits 0.2 seconds, then
 * fills the arrays from tag searches. OnGUI builds its buttons from those arrays. It also draws
 * buttons for save and load slots, difficulty, clearing PlayerPrefs and the purchase flag, and
 * labels that show stored slot data. Because of ExecuteInEditMode, Update and OnGUI also run in
 * the editor.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class developgui : MonoBehaviour
{
    public GameObject ui_smi;

    public GameObject ui_struggle;

    /// <summary>
    /// Screen width from Start. It is used to wrap the item buttons and to place the numl buttons
    /// from the right edge.
    /// </summary>
    private float ww;

    private float hh;

    public string T_____emp____P;

    public GameObject develop1target;

    public GameObject develop2target;

    public GameObject develop3target;

    public GameObject develop4target;

    public GameObject[] savepaths;

    public GameObject[] saveitems;

    public GameObject[] saveblocs;

    public GameObject[] savenumls;

    public GameObject[] saveviews;

    public GameObject scissor;

    public GameObject hoe;

    public GameObject longhook;

    public GameObject infokey;

    public GameObject bearcotton;

    public float tension;

    public GameObject manager;

    /// <summary>
    /// The tag searches run only after the 0.2-second wait. Until then the arrays keep their
    /// inspector values.
    /// </summary>
    public virtual IEnumerator Start()
    {
        ww = Screen.width;
        hh = Screen.height;
        yield return new WaitForSeconds(0.2f);
        saveitems = GameObject.FindGameObjectsWithTag("geti");
        saveblocs = GameObject.FindGameObjectsWithTag("bloc");
        savepaths = GameObject.FindGameObjectsWithTag("path");
        savenumls = GameObject.FindGameObjectsWithTag("numl");
        saveviews = GameObject.FindGameObjectsWithTag("view");
    }

    /// <summary>
    /// Each key is checked on its own, so several hotkeys pressed in the same frame all send their
    /// messages.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad7))
        {
            manager.SendMessage("strugglego", GameObject.FindGameObjectWithTag("littlegirl").gameObject);
        }
        if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            manager.SendMessage("strugglego", GameObject.FindGameObjectWithTag("eunjin").gameObject);
        }
        if (Input.GetKeyDown(KeyCode.Keypad9))
        {
            manager.SendMessage("strugglego", GameObject.FindGameObjectWithTag("pianist").gameObject);
        }
        if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            // The struggle ends with argument 50, then both the arrow and repeat state on the
            // ui_struggle child are cleared.
            manager.SendMessage("struggleoff", 50);
            manager.transform.Find("ui_struggle").SendMessage("arrowclear");
            manager.transform.Find("ui_struggle").SendMessage("repeatclear");
        }
        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            manager.SendMessage("pauseset", "front");
        }
        if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            manager.SendMessage("pauseset", "back");
        }
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            manager.transform.Find("ui_save").gameObject.SendMessage("loadgo", 1);
        }
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            manager.transform.Find("ui_save").gameObject.SendMessage("loadgo", 2);
        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            manager.gameObject.SendMessage("figureset", 3);
        }
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            manager.gameObject.SendMessage("figureset", 4);
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            manager.transform.Find("ui_struggle").SendMessage("repeat_l");
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            manager.transform.Find("ui_struggle").SendMessage("repeat_r");
        }
    }

    public virtual void OnGUI()
    {
        float posX = 0;
        float posY = 0;
        float rowHeight = 18;
        // The chained assignment sets the label, box and button skins to size 12 together.
        GUI.skin.label.fontSize = GUI.skin.box.fontSize = GUI.skin.button.fontSize = 12;
        if (GUI.Button(new Rect(20, 60, 100, 30), "savegame1"))
        {
            Debug.Log("save1");
            manager.transform.Find("ui_save").gameObject.SendMessage("savego", 1);
        }
        if (GUI.Button(new Rect(20, 90, 100, 30), "savegame2"))
        {
            Debug.Log("save2");
            manager.transform.Find("ui_save").gameObject.SendMessage("savego", 2);
        }
        if (GUI.Button(new Rect(20, 120, 100, 30), "savegame3"))
        {
            Debug.Log("save3");
            manager.transform.Find("ui_save").gameObject.SendMessage("savego", 3);
        }
        if (GUI.Button(new Rect(120, 60, 100, 30), "loadgame1"))
        {
            manager.transform.Find("ui_save").gameObject.SendMessage("loadgo", 1);
        }
        if (GUI.Button(new Rect(120, 90, 100, 30), "loadgame2"))
        {
            manager.transform.Find("ui_save").gameObject.SendMessage("loadgo", 2);
        }
        if (GUI.Button(new Rect(120, 120, 100, 30), "loadgame3"))
        {
            manager.transform.Find("ui_save").gameObject.SendMessage("loadgo", 3);
        }
        // GetInt returns 0 when the key is absent, so a fresh install shows "diffcult0".
        string difficultyLabel = "diffcult" + PlayerPrefs.GetInt("difficult").ToString();
        if (GUI.Button(new Rect(120, 150, 100, 30), difficultyLabel))
        {
            pressdiff();
        }
        GUI.color = Color.red;
        // Item buttons are laid out left to right and wrap to a new row of height rowHeight.
        for (int i = 0; i < saveitems.Length; i++)
        {
            // Names that start or end with "key" are drawn white with red text. All other names
            // are red with white text. Names need at least 3 characters here and at least 10
            // below.
            if (saveitems[i].name.Substring(0, 3) == "key" || saveitems[i].name.Substring(saveitems[i].name.Length - 3, 3) == "key")
            {
                GUI.color = Color.white;
                GUI.contentColor = Color.red;
            }
            else
            {
                GUI.color = Color.red;
                GUI.contentColor = Color.white;
            }
            // The first 10 characters are dropped for the label, and the width is 8 per remaining
            // character. For example, "spot_geti_screw" (15 characters) shows "screw" at a width
            // of 5 × 8 = 40.
            if (GUI.Button(new Rect(posX, posY, (saveitems[i].name.Length - 10) * 8f, rowHeight), saveitems[i].name.Substring(10, saveitems[i].name.Length - 10)))
            {
                manager.transform.Find("ui_item").gameObject.SendMessage("keepitem", saveitems[i]);
            }
            posX += (saveitems[i].name.Length - 10) * 8f;
            // The wrap check comes after advancing. With ww = 800, the row breaks once posX passes
            // 734, so the last button on a row can reach past that point.
            if (!(posX <= ww - 66))
            {
                posX = 0;
                posY += rowHeight;
            }
        }
        GUI.color = Color.blue;
        GUI.color = Color.yellow;
        // Buttons run right to left, 80 wide each: j = 0 sits at ww-80 and j = 1 at ww-160.
        for (int j = 0; j < savenumls.Length; j++)
        {
            if (GUI.Button(new Rect(ww - 80 - j * 80, 60, 80, 25), savenumls[j].name.Substring(10, savenumls[j].name.Length - 10)))
            {
                developmove(savenumls[j]);
            }
        }
        // Slots 1 to 3 each get a 300-wide column at x = k*300. Keys "kslotpass_1" to
        // "kslotpass_6" are drawn at y = 213 to 328.
        for (int k = 1; k < 4; k++)
        {
            for (int l = 1; l < 7; l++)
            {
                GUI.Label(new Rect(k * 300, 190 + l * 23, 300, 30), k.ToString() + "slotpass_" + l.ToString() + "   :   " + PlayerPrefs.GetString(k.ToString() + "slotpass_" + l.ToString()));
            }
            // Reads the "<slot>_date" key, shown above that slot's pass keys.
            GUI.Label(new Rect(k * 300, 160, 300, 300), PlayerPrefs.GetString(k.ToString() + "_date") + "!!!!");
        }
        if (GUI.Button(new Rect(300, 175, 100, 30), "deletedata"))
        {
            // This removes every stored key, including difficult, clearnumber and purchase.
            PlayerPrefs.DeleteAll();
        }
        if (GUI.Button(new Rect(400, 175, 100, 30), "aleadybuy"))
        {
            // The purchase flag is kept as the string "true" or "false", not as a number.
            PlayerPrefs.SetString("purchase", "true");
        }
        if (GUI.Button(new Rect(500, 175, 100, 30), "removebuy"))
        {
            PlayerPrefs.SetString("purchase", "false");
        }
    }

    /// <summary>
    /// Moves the player spot to the target, then asks the camera to update its distance.
    /// </summary>
    public virtual void developmove(GameObject target)
    {
        GameObject.FindGameObjectWithTag("playerspot").SendMessage("developmove", target);
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("distancechange");
    }

    /// <summary>
    /// This needs a gamemanager on this same GameObject. myspot is set before trysuccess is sent so
    /// that the message sees the new target.
    /// </summary>
    public virtual void numlopen(GameObject target)
    {
        GetComponent<gamemanager>().myspot = target;
        gameObject.SendMessage("trysuccess");
    }

    /// <summary>
    /// This cycles 0 → 1 → 2 → 0 by comparing the stored int as a string. Any other stored value is
    /// left as it is.
    /// </summary>
    public virtual void pressdiff()
    {
        if (PlayerPrefs.GetInt("difficult").ToString() == "0")
        {
            PlayerPrefs.SetInt("difficult", 1);
        }
        else if (PlayerPrefs.GetInt("difficult").ToString() == "1")
        {
            PlayerPrefs.SetInt("difficult", 2);
        }
        else if (PlayerPrefs.GetInt("difficult").ToString() == "2")
        {
            PlayerPrefs.SetInt("difficult", 0);
        }
    }

    /// <summary>
    /// This and the next two press methods send a fixed float of 1500. pressprocess sends the int
    /// 3.
    /// </summary>
    public virtual void presstension()
    {
        manager.SendMessage("tensionup", 1500f);
    }

    public virtual void pressmension()
    {
        manager.SendMessage("mensionup", 1500f);
    }

    public virtual void pressrension()
    {
        manager.SendMessage("rensionup", 1500f);
    }

    public virtual void pressprocess()
    {
        manager.SendMessage("wpsup", 3);
    }

    public virtual void Main()
    {
    }
}
