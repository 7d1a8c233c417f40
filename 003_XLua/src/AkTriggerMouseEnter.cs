using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnMouseEnter() Unity event is raised
public class AkTriggerMouseEnter : AkTriggerBase
{
	void OnMouseEnter()
	{
		// Without a subscriber the mouse-enter event is ignored.
		if (triggerDelegate != null)
		{
			// Mouse events have no other object, so null is passed.
			triggerDelegate(null);
		}
	}
}
