using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnMouseDown() Unity event is raised
public class AkTriggerMouseDown : AkTriggerBase
{
	void OnMouseDown()
	{
		// Without a subscriber the mouse-down event is ignored.
		if (triggerDelegate != null)
		{
			// Mouse events have no other object, so null is passed.
			triggerDelegate(null);
		}
	}
}
