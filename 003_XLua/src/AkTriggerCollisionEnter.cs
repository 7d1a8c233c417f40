using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnCollisionEnter() Unity event is raised
public class AkTriggerCollisionEnter : AkTriggerBase
{
	public GameObject triggerObject = null;

	void OnCollisionEnter(Collision in_other)
	{
		if (triggerDelegate != null)
		{
			// A null triggerObject accepts any object.
			if (triggerObject == null || triggerObject == in_other.gameObject)
			{
				triggerDelegate(in_other.gameObject);
			}
		}
	}

	/// <summary>
	/// Trigger colliders raise the same delegate, so both overlap and collision count as an enter.
	/// </summary>
	void OnTriggerEnter(Collider in_other)
	{
		if (triggerDelegate != null)
		{
			if (triggerObject == null || triggerObject == in_other.gameObject)
			{
				triggerDelegate(in_other.gameObject);
			}
		}
	}
}
