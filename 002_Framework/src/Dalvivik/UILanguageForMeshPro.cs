/*
 * Swaps this TextMeshPro text, on enable, for the string a shared static delegate returns for
 * TableId, and can collapse the RectTransform width or height to zero while the text is empty.
 * Awake records the starting size first. OnEnable then copies TableId into _languageId and calls
 * _SetValue. That assigns text only in play mode and only for a non-empty result. Each later text
 * change reaches SetVerticesDirty, which collapses or restores the size before the base rebuild.
 */
using System;

using TMPro;
using UnityEngine;
using Norribex;
namespace Dalvivik
{
    public class UILanguageForMeshPro : TextMeshProUGUI
    {
        /// <summary>
        /// Shared by every instance and assigned outside this class; while it is null, _SetValue
        /// leaves the text unchanged.
        /// </summary>
        public static Func<Int32, String> FindStringById;

        public Int32 TableId;

        public Boolean IsCheck = true;

        /// <summary>
        /// 文本为空时宽度置0，否则宽度为0时恢复原宽度
        /// </summary>
        public Boolean CheckEmptyWidth;
        /// <summary>
        /// 文本为空时高度置0，否则高度为0时恢复原高度
        /// </summary>
        public Boolean CheckEmptyHeight;

        /// <summary>
        /// Stays -1 until OnEnable copies TableId into it.
        /// </summary>
        private Int32 _languageId = -1;
        private  float _old_width, _old_height;

        protected override void Awake()
        {
            // This is the size restored once text is non-empty again; if the rect is already zero
            // here, restoring sets it back to zero.
            _old_width = rectTransform.rect.width;
            _old_height = rectTransform.rect.height;

            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            if (!_IsTextAvaleble())
            {
                return;
            }

            Int32.TryParse(text, out var language_id);

            // The lookup key is TableId, whatever the current text holds.
            this._languageId = TableId;

            _SetValue();
        }
        // 摘要:
        //     Mark Layout for rebuild and marks vertices as dirty.
        public override void SetVerticesDirty()
        {
            // Skips all resizing until TextMeshPro reports it has finished Awake.
            if (m_isAwake)
            {
                // Only an exact empty string collapses the rect; a null m_text falls through to
                // the restore branch.
                if (m_text == String.Empty)
                {
                    if (CheckEmptyHeight)
                    {
                        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);
                    }
                    if (CheckEmptyWidth)
                    {
                        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
                    }
                }
                else
                {
                    if (CheckEmptyHeight)
                    {
                        // Restores only from exactly zero, so a nonzero size set by other code is
                        // kept.
                        if (rectTransform.rect.height == 0)
                        {
                            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _old_height);
                        }
                    }
                    if (CheckEmptyWidth)
                    {
                        if (rectTransform.rect.width == 0)
                        {
                            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _old_width);
                        }
                    }
                }
            }
            // The base rebuild is always requested, whether or not a resize happened.
            base.SetVerticesDirty();
        }
        private Boolean _IsTextAvaleble()
        {
            if (!IsCheck)
            {
                return false;
            }

            return true;
        }

        private void _SetValue()
        {
            // Outside play mode the serialized text is kept as is.
            if (FindStringById == null || !Application.isPlaying)
            {
                return;
            }

            var str = FindStringById(this._languageId);
            // A null or empty lookup result leaves the current text in place.
            if (!StringUtil.IsNullOrEmpty(str))
            {
                this.text = str;
            }
        }
    }
}
