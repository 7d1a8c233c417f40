/*
 * A Toggle that also offers a Button-style onClick event, raised after the base Toggle's handling
 * on every pointer click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
      public class ButtonToggle: Toggle
      {
            //定义额外事件
            public Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();

            //继承Toggle中的click;
            public override void OnPointerClick(PointerEventData eventData)
            {
                  base.OnPointerClick(eventData);
                  onClick.Invoke();
            }
      }
}
