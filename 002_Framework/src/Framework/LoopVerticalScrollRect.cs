using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Framework {
	[AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
	[DisallowMultipleComponent]
	public class LoopVerticalScrollRect : LoopScrollRect {

		public LoopVerticalScrollRect ()
		{
		}

		/// <summary>
		/// With a grid, one step is a row: cell height plus spacing, e.g. 100 + 10 = 110. Without a
		/// grid it is the item's own height.
		/// </summary>
		protected override float GetSize(RectTransform item)
		{
			float num = 0f;
			if (m_GridLayout != null)
			{
				num += m_GridLayout.cellSize.y + m_GridLayout.spacing.y;
			}
			else
			{
				num += item.rect.size.y;
			}
			return num;
		}

		protected override float GetDimension(Vector2 vector)
		{
			return vector.y;
		}

		protected override Vector2 GetVector(float value)
		{
			return new Vector2(0f, value);
		}

		protected override void Awake()
		{
			base.Awake();
			this.directionSign = -1;
			GridLayoutGroup component = this.content.GetComponent<GridLayoutGroup>();
			// Only FixedColumnCount grids are expected; any other constraint is logged as an
			// error, but Awake still continues.
			if (component != null && component.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
			{
				UnityEngine.Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
			}
		}

		/// <summary>
		/// Each edge adds or removes one item at a time until its gap is covered, and stops early
		/// when a call returns 0. Removal waits until an item is more than threshold outside the
		/// view, so items are not recreated right away. Example: view bottom -500, content bottom
		/// -300, items 110 tall: two items are added (-410, then -520). Returns true if anything
		/// changed.
		/// </summary>
		protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
		{
			bool result = false;
			if (viewBounds.min.y < contentBounds.min.y)
			{
				float num = this.NewItemAtEnd();
				float num2 = num;
				while (num > 0f && viewBounds.min.y < contentBounds.min.y - num2)
				{
					num = this.NewItemAtEnd();
					num2 += num;
				}
				if (num2 > 0f)
				{
					result = true;
				}
			}
			else if (viewBounds.min.y > contentBounds.min.y + this.threshold)
			{
				float num3 = this.DeleteItemAtEnd();
				float num4 = num3;
				while (num3 > 0f && viewBounds.min.y > contentBounds.min.y + this.threshold + num4)
				{
					num3 = this.DeleteItemAtEnd();
					num4 += num3;
				}
				if (num4 > 0f)
				{
					result = true;
				}
			}
			if (viewBounds.max.y > contentBounds.max.y)
			{
				float num5 = this.NewItemAtStart();
				float num6 = num5;
				while (num5 > 0f && viewBounds.max.y > contentBounds.max.y + num6)
				{
					num5 = this.NewItemAtStart();
					num6 += num5;
				}
				if (num6 > 0f)
				{
					result = true;
				}
			}
			else if (viewBounds.max.y < contentBounds.max.y - this.threshold)
			{
				float num7 = this.DeleteItemAtStart();
				float num8 = num7;
				while (num7 > 0f && viewBounds.max.y < contentBounds.max.y - this.threshold - num8)
				{
					num7 = this.DeleteItemAtStart();
					num8 += num7;
				}
				if (num8 > 0f)
				{
					result = true;
				}
			}
			return result;
		}
	}
}
