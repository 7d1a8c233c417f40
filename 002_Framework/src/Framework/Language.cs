/*
 * Maps the active language to a short code: English gives "en", Korean gives "kr", and every other
 * language, Chinese included, gives "cn".
 */
using UnityEngine;

namespace Framework
{
    public static class Language
    {
        /// <summary>
        /// Read from the device when the class is first used; assigning it changes what LanguageDes
        /// returns from then on.
        /// </summary>
        public static SystemLanguage ActiveLanguage = Application.systemLanguage;

        public const string LANGUAGE_CHINESE = "cn";
        public const string LANGUAGE_ENGLISH = "en";
        public const string LANGUAGE_KOREA = "kr";

        public static string LanguageDes
        {
            get
            {
                switch (ActiveLanguage)
                {
                    case SystemLanguage.English:
                        {
                            return LANGUAGE_ENGLISH;
                        }

                    case SystemLanguage.Korean:
                        {
                            return LANGUAGE_KOREA;
                        }

                    default:
                        {
                            return LANGUAGE_CHINESE;
                        }
                }
            }
        }
    }
}
