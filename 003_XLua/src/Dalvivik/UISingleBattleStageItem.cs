/*
 * EnhanceItem subclass whose start, depth and selection overrides do nothing. Its only behavior is
 * forwarding a button click to OnClickEnhanceItem.
 */
using Cs2Lua;
using UnityEngine;
using UnityEngine.UI;
using Framework;

namespace Dalvivik
{
	[IgnoreAttribute]
	public class UISingleBattleStageItem : Framework.EnhanceItem
    {
        [UnityEngine.SerializeField]
        public GameObject[] Item_List = null;

		protected override void OnStart()
		{

		}

        private void _OnClickUguiButton()
        {
            OnClickEnhanceItem();
        }

        protected override void SetItemDepth(float depth_curve_value, int depth_factor, float item_count)
        {

        }

        public override void SetSelectState(bool is_center, bool is_ani = true)
        {

        }
    }
}
