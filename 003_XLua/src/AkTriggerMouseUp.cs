using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnMouseUp() Unity event is raised
public class AkTriggerMouseUp : AkTriggerBase
{
	void OnMouseUp()
	{
		// Without a subscriber the mouse-up event is ignored.
		if (triggerDelegate != null)
		{
			// Mouse events have no other object, so null is passed.
			triggerDelegate(null);
		}
	}
}
