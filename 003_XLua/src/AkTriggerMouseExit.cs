using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnMouseExit() Unity event is raised
public class AkTriggerMouseExit : AkTriggerBase
{
	void OnMouseExit()
	{
		// Without a subscriber the mouse-exit event is ignored.
		if (triggerDelegate != null)
		{
			// Mouse events have no other object, so null is passed.
			triggerDelegate(null);
		}
	}
}
