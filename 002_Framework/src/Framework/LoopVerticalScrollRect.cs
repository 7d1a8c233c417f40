/*
 * Adapts LoopScrollRect to the vertical axis by reading sizes, dimensions and vectors on y.
 * UpdateItems keeps the content covering the viewport: it adds or removes items at the bottom
 * through the End calls and at the top through the Start calls. Each loop repeats until the gap is
 * covered or a call returns size 0. Threshold is extra slack that must be exceeded before anything
 * is deleted.
 */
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

		protected override float GetSize(RectTransform item)
		{
			float size = 0f;
			if (m_GridLayout != null)
			{
				// With a grid, every step is one row: cell height plus spacing, e.g. 100 + 10 =
				// 110, whatever the item rect says.
				size += m_GridLayout.cellSize.y + m_GridLayout.spacing.y;
			}
			else
			{
				size += item.rect.size.y;
			}
			return size;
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
			GridLayoutGroup grid_layout = this.content.GetComponent<GridLayoutGroup>();
			// Only a fixed column count is accepted; any other constraint logs an error but setup
			// continues.
			if (grid_layout != null && grid_layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
			{
				UnityEngine.Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
			}
		}

		protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
		{
			bool result = false;
			// Example: view bottom -500, content bottom -300, 110 per item. The first add gives
			// total 110; -500 < -410 adds again, total 220; -500 < -520 fails, so two items are
			// added.
			if (viewBounds.min.y < contentBounds.min.y)
			{
				float size = this.NewItemAtEnd();
				float total = size;
				while (size > 0f && viewBounds.min.y < contentBounds.min.y - total)
				{
					size = this.NewItemAtEnd();
					total += size;
				}
				if (total > 0f)
				{
					result = true;
				}
			}
			else if (viewBounds.min.y > contentBounds.min.y + this.threshold)
			{
				float size = this.DeleteItemAtEnd();
				float total = size;
				while (size > 0f && viewBounds.min.y > contentBounds.min.y + this.threshold + total)
				{
					size = this.DeleteItemAtEnd();
					total += size;
				}
				if (total > 0f)
				{
					result = true;
				}
			}
			// The top edge mirrors the bottom one, using Start items and the max bounds.
			if (viewBounds.max.y > contentBounds.max.y)
			{
				float size = this.NewItemAtStart();
				float total = size;
				while (size > 0f && viewBounds.max.y > contentBounds.max.y + total)
				{
					size = this.NewItemAtStart();
					total += size;
				}
				if (total > 0f)
				{
					result = true;
				}
			}
			else if (viewBounds.max.y < contentBounds.max.y - this.threshold)
			{
				float size = this.DeleteItemAtStart();
				float total = size;
				while (size > 0f && viewBounds.max.y < contentBounds.max.y - this.threshold - total)
				{
					size = this.DeleteItemAtStart();
					total += size;
				}
				if (total > 0f)
				{
					result = true;
				}
			}
			// True if any item was added or removed at either edge.
			return result;
		}
	}
}
