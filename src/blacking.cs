/*
 * Fades the body and face materials toward black a little each frame, then restores the starting
 * color and position and signals the end of the fade. Start copies the body's red, green and blue
 * into colort, the color that darkens, and into coloro, the color to restore. Update darkens
 * colort until its red drops below zero. It then resets the object, rewinds and stops its
 * Animation, sends idleinit to the object tagged gamemanager, and disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class blacking : MonoBehaviour
{
	public Color colort;
	public Color coloro;
	public GameObject body;
	public GameObject face;
	public virtual void Start()
	{
		colort.r = body.gameObject.GetComponent<Renderer>().materials[0].GetColor("_Color").r;
		colort.g = body.gameObject.GetComponent<Renderer>().materials[0].GetColor("_Color").g;
		colort.b = body.gameObject.GetComponent<Renderer>().materials[0].GetColor("_Color").b;
		Debug.Log("???");
		coloro.r = colort.r;
		coloro.g = colort.g;
		coloro.b = colort.b;
	}

	public virtual void Update()
	{
		// Only red is tested, and each frame takes 0.01 from every channel, so a starting red of
		// 1.0 goes negative after about 101 frames.
		if (!(colort.r >= 0))
		{
			transform.position = new Vector3(0f, 10f, 0f);
			body.GetComponent<Renderer>().materials[0].SetColor("_Color", coloro);
			face.GetComponent<Renderer>().materials[0].SetColor("_Color", coloro);
			colort.r = coloro.r;
			colort.g = coloro.g;
			colort.b = coloro.b;
			transform.position = new Vector3(0f, 10f, 0f);
			GetComponent<Animation>().Rewind();
			GetComponent<Animation>().Stop();
			GameObject.FindGameObjectWithTag("gamemanager").SendMessage("idleinit");
			// Disabling stops Update calls; colort was reset to coloro above, so re-enabling would
			// start a fresh fade.
			enabled = false;
		}
		else
		{
			colort.r = colort.r - 0.01f;
			colort.g = colort.g - 0.01f;
			colort.b = colort.b - 0.01f;
			body.GetComponent<Renderer>().materials[0].SetColor("_Color", colort);
			face.GetComponent<Renderer>().materials[0].SetColor("_Color", colort);
		}
	}
}
