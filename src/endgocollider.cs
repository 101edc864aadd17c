/*
 * When an object named "playerspot" enters or leaves this trigger, and the first child of north or
 * south is named "spot_geti_screw", progress is recorded through clearlogic and scene index 2 is
 * loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class endgocollider : MonoBehaviour
{
    public GameObject north;

    public GameObject south;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "playerspot" && north.transform.childCount > 0)
        {
            if (north.transform.GetChild(0).gameObject.name == "spot_geti_screw")
            {
                clearlogic();
                Application.LoadLevel(2);
            }
        }
        // If both north and south hold the screw, clearlogic and LoadLevel run twice in one call.
        // clearlogic gives the same result either way.
        if (other.gameObject.name == "playerspot" && south.transform.childCount > 0)
        {
            if (south.transform.GetChild(0).gameObject.name == "spot_geti_screw")
            {
                clearlogic();
                Application.LoadLevel(2);
            }
        }
    }

    /// <summary>
    /// This repeats the enter checks, so leaving the trigger with the screw in place also ends the
    /// level.
    /// </summary>
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "playerspot" && north.transform.childCount > 0)
        {
            if (north.transform.GetChild(0).gameObject.name == "spot_geti_screw")
            {
                clearlogic();
                Application.LoadLevel(2);
            }
        }
        if (other.gameObject.name == "playerspot" && south.transform.childCount > 0)
        {
            if (south.transform.GetChild(0).gameObject.name == "spot_geti_screw")
            {
                clearlogic();
                Application.LoadLevel(2);
            }
        }
    }

    /// <summary>
    /// clearnumber keeps the highest difficulty cleared plus one. With difficult 2 and clearnumber
    /// 1 it becomes 3. With difficult 0 and clearnumber 3 it stays 3.
    /// </summary>
    public virtual void clearlogic()
    {
        if (PlayerPrefs.GetInt("difficult") + 1 > PlayerPrefs.GetInt("clearnumber"))
        {
            PlayerPrefs.SetInt("clearnumber", PlayerPrefs.GetInt("difficult") + 1);
        }
    }

    public virtual void Main()
    {
    }
}
