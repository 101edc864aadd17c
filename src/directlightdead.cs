/*
 * Destroys its own GameObject as soon as Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class directlightdead : MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
