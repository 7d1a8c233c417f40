using Framework;
using UnityEngine;

/// Default trigger that raises triggerDelegate when the OnTriggerEnter() Unity event is raised
public class AkTriggerEnter : AkTriggerBase
{
	public GameObject triggerObject = null;

	void OnTriggerEnter(Collider in_other)
	{
		if (triggerDelegate != null)
		{
			// A null triggerObject accepts any collider.
			if (triggerObject == null || triggerObject == in_other.gameObject)
			{
				triggerDelegate(in_other.gameObject);
			}
		}
	}

	private void OnEnable()
	{
		// This runs on every enable and replaces any value set in the Inspector with the player
		// listener.
		triggerObject = GlobalClient.SoundSystem.PlayerAudioListener;
	}
}
