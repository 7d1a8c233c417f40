/*
 * Swaps this legacy UI Text, on enable, for the string a shared static delegate returns for
 * TableId. The swap is skipped when IsCheck is off, when TableId is 0 or -1, or when the delegate
 * is unset. Unlike the TextMeshPro variant, it also runs outside play mode.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Norribex;
namespace Dalvivik
{
    public class UILanguageText : Text
    {
        public static Func<Int32, String> FindStringByID;

        public Int32 TableId;

        public Boolean IsCheck = true;

        private Int32 _languageId = -1;

        private void Awake()
        {
        }

        private void OnEnable()
        {
            base.OnEnable();

            if (!IsTextAvaluble())
            {
                return;
            }

            Int32.TryParse(text, out var language_id);

            this._languageId = TableId;

            SetValue();
        }

        private Boolean IsTextAvaluble()
        {
            if (!IsCheck)
            {
                return false;
            }

            // Treats 0 and -1 as "no id", so neither is ever passed to the lookup.
            if (TableId == 0 || TableId == -1)
            {
                return false;
            }

            return true;
        }

        private void SetValue()
        {
            if (FindStringByID == null)
            {
                return;
            }

            var str = FindStringByID(this._languageId);
            // A null or empty result keeps the existing text.
            if (!StringUtil.IsNullOrEmpty(str))
            {
                this.text = str;
            }
        }
    }
}
