/*
 * Declares a component whose Start, Update and Main methods do nothing.
 */
using System;

[Serializable]
public class land_commonstate : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
