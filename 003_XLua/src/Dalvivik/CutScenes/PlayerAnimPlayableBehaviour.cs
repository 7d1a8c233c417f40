/*
 * When its clip starts, asks Lua to run action ActionID on the unit that owns the bound object,
 * passing BlendTime and the mount flag.
 */
using UnityEngine;
using UnityEngine.Playables;
using XLua;

namespace Dalvivik.CutScenes
{
    [System.Serializable]
    public class PlayerAnimPlayableBehaviour : PlayableBehaviour
    {
        public float BlendTime;
        public int ActionID = 1;
        public bool HideMount = true;

        public GameObject Unit { get; set; }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            // Unit is filled in by PlayerAnimMixerBehaviour. While it is null the action is
            // skipped, and it is not tried again until the clip plays again.
            if (null == Unit)
            {
                return;
            }
            
            // The search covers Unit and its ancestors, so a binding to a child part still finds
            // the controller.
            var unitController =  Unit.GetComponentInParent<Framework.DungeonUnitController>();
            if (unitController)
			{
                XLuaExtensions.CallLua("Game.Modules.Cutscenes.CutscenesHelper", "ExecuteActionByUnit", unitController.Unit, ActionID, BlendTime, HideMount);
            }
        }
    }
}
