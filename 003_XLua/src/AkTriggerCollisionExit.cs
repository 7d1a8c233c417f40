using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnCollisionExit() Unity event is raised
public class AkTriggerCollisionExit : AkTriggerBase
{
	public GameObject triggerObject = null;

	void OnCollisionExit(Collision in_other)
	{
		if (triggerDelegate != null)
		{
			// A null triggerObject accepts any object; otherwise only that exact object fires.
			if (triggerObject == null || triggerObject == in_other.gameObject)
			{
				triggerDelegate(in_other.gameObject);
			}
		}
	}
}
