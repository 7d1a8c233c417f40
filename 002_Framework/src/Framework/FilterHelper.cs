/*
 * Holds a shared bad-word list loaded from a text asset and masks those words in strings.
 * StartLoad reads the asset through AssetManager and hands its text to ReadBadWord, which appends
 * each non-empty line to the static S_Filters. Filter then scans the input for each word in turn,
 * allowing up to filter_deep other characters between its letters, and overwrites each matched
 * span with replace_str.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    public class FilterHelper
    {
        //声明一个静态的私有的实例
        static FilterHelper _instance;
        public static List<string> S_Filters = new List<string>();

        public static FilterHelper Instance
        {
            get
            {
                return _instance ?? (_instance = new FilterHelper());
            }
        }

        public void StartLoad()
        {
            UnityEngine.TextAsset content = AssetManager.LoadSync("GameConfig/BadWord.txt") as UnityEngine.TextAsset;
            if (content != null)
            {
                ReadBadWord(content.text);
            }
        }

        // 读表
        public void ReadBadWord(string content)
        {
            // Splitting on '\r' and '\n' separately makes each CRLF break yield an empty entry,
            // which the check below drops; entries are appended, so loading twice duplicates the
            // list.
            string[] paragraphs = content.Split(new char[] { '\r', '\n' });
            for (var i = 0; i < paragraphs.Length; i++)
            {
                if (paragraphs[i] != string.Empty)
                    S_Filters.Add(paragraphs[i]);
            }
        }

        /// <summary>
        /// Returns whether anything was masked; with check_only it returns true at the first match,
        /// and result_str keeps the unmasked, optionally trimmed text.
        /// </summary>
        public bool Filter(string content, out string result_str, int filter_deep = 1, bool check_only = false, bool b_trim = false, string replace_str = "*")
        {
            string temp_str = content;
            if (b_trim)
                temp_str = temp_str.Trim();
            result_str = temp_str;
            if (S_Filters == null)
            {
                return false;
            }

            bool b_filter_something = false;
            foreach (string fitter_content in S_Filters)
            {
                // replace_str is stripped from each word, so a word made only of it is skipped.
                string filter = fitter_content.Replace(replace_str, string.Empty);
                if (filter.Length == 0)
                    continue;

                bool b_found = true;

                while (b_found)
                {
                    int first_index = -1;
                    int last_index = -1;
                    for (int i = 0; i < filter.Length; ++i)
                    {
                        string item = filter.Substring(i, 1);
                        if (item == replace_str)
                            continue;
                        if (last_index + 1 >= temp_str.Length)
                        {
                            b_found = false;
                            break;
                        }

                        int curIndex = temp_str.IndexOf(item, last_index + 1, StringComparison.OrdinalIgnoreCase);

                        if (curIndex == -1)
                        {
                            b_found = false;
                            break;
                        }

                        // A gap of more than filter_deep characters breaks the match: with
                        // filter_deep 1 and the word "abc", "axbc" matches at 0..3, but in "axxbc"
                        // the 'b' is three places after the 'a'.
                        if (i > 0 && curIndex - last_index > filter_deep + 1)
                        {
                            // Tries again from the next occurrence of the word's first character.
                            last_index = first_index;
                            first_index = -1;
                            // i becomes 0 after the loop step, so the search for the first letter
                            // resumes just after the previous start.
                            i = -1;
                            continue;
                        }

                        last_index = curIndex;

                        if (first_index == -1)
                        {
                            first_index = curIndex;
                        }

                    }

                    if (b_found)
                    {
                        // 存在
                        if(check_only)
                        {
                            return true;
                        }
                        else
                        {
                            // 过滤
                            b_filter_something = true;
                            // Every character from first_index to last_index, including those
                            // between letters, becomes replace_str, so "axbc" turns into "****";
                            // the while loop then searches again for another occurrence.
                            string forwar_str = temp_str.Substring(0, first_index);
                            for (int i = first_index; i <= last_index; ++i)
                            {
                                forwar_str += replace_str;
                            }
                            string backword_str = temp_str.Substring(last_index + 1);
                            temp_str = forwar_str + backword_str;
                        }

                    }

                }
            }

            result_str = temp_str;
            return b_filter_something;
        }


    }
}
