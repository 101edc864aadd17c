using System;
using UnityEngine;

/// <summary>
/// Joystick: moves the player spot along x at the speed that xmove last gave, per second.
/// </summary>
[Serializable]
public class joystick : MonoBehaviour
{
	private float speed;

	public virtual void xmove(float movespeed)
	{
		speed = movespeed;
	}

	public virtual void Update()
	{
		if (speed != 0)
		{
			Vector3 position = GameObject.FindGameObjectWithTag("playerspot").transform.position;
			position.x = position.x + speed * Time.deltaTime;
			GameObject.FindGameObjectWithTag("playerspot").transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
