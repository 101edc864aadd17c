using UnityEngine;

[System.Serializable]
public class roadpcs : MonoBehaviour
{
	public roadpcs()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Moves the piece 0.12 units toward negative Z every frame, so scroll speed depends on
		// frame rate.
		float movedZ = transform.position.z - 0.12f;
		Vector3 movedPosition = transform.position;
		float resetZ;
		Vector3 resetPosition;
		float assignedZ;
		movedPosition.z = assignedZ = movedZ;
		Vector3 assignedPosition;
		transform.position = assignedPosition = movedPosition;
		// Once past -86 the piece wraps back to 55.3, a span of 141.3 units, giving an endless
		// road.
		if ( !(transform.position.z >= -86) )
		{
			resetZ = 55.3f;
			resetPosition = transform.position;
			float assignedResetZ;
			resetPosition.z = assignedResetZ = resetZ;
			Vector3 assignedResetPosition;
			transform.position = assignedResetPosition = resetPosition;
		}
	}

	public virtual void Main()
	{
	}
}
