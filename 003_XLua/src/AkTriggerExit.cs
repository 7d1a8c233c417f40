using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnTriggerExit() Unity event is raised
public class AkTriggerExit : AkTriggerBase
{
	public GameObject triggerObject = null;

    void OnTriggerExit(Collider in_other)
    {
		if (triggerDelegate != null)
		{
			// A null triggerObject accepts any collider; otherwise only that exact object fires.
			if (triggerObject == null || triggerObject == in_other.gameObject)
			{
				triggerDelegate(in_other.gameObject);
			}
		}
    }
}
