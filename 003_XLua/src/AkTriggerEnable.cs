using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnEnable() Unity event is raised
public class AkTriggerEnable : AkTriggerBase
{
	void OnEnable()
	{
		// Without a subscriber the enable event is ignored.
		if (triggerDelegate != null)
		{
			// No other object is involved, so null is passed.
			triggerDelegate(null);
		}
	}
}
