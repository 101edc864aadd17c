/*
 * Moves this object 0.12 units along negative z every frame and, once it passes z -86, jumps it
 * back to z 55.3, looping a 141.3-unit span.
 */
using UnityEngine;

[System.Serializable]
public class roadpcs : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 movedPosition = transform.position;
		movedPosition.z = transform.position.z - 0.12f;
		transform.position = movedPosition;
		if ( !(transform.position.z >= -86) )
		{
			Vector3 resetPosition = transform.position;
			resetPosition.z = 55.3f;
			transform.position = resetPosition;
		}
	}

	public virtual void Main()
	{
	}
}
