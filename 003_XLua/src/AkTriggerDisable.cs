using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnDisable() Unity event is raised
public class AkTriggerDisable : AkTriggerBase
{
	void OnDisable()
	{
		// Without a subscriber the disable event is ignored.
		if (triggerDelegate != null)
		{
			// No other object is involved, so null is passed.
			triggerDelegate(null);
		}
	}
}
