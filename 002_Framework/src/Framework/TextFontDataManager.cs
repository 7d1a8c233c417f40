/*
 * Parses BMFont-style text font descriptors into per-glyph quad metrics and atlas UVs, and caches
 * them per TextAsset in a static dictionary shared by all callers. RequestFontData parses a font
 * on its first request and returns the cached TextFontData after that. GetCharacterData looks up a
 * glyph by character code and returns a fresh copy with positions and advance scaled from
 * DefaultFontSize to the requested size, so cached entries are never changed. Glyph y values are
 * negated so that y grows upward, and atlas v coordinates are flipped to count from the bottom.
 */
namespace Framework
{
    using System.Collections.Generic;
    using UnityEngine;

    public class TextFontDataManager
    {
        /// <summary>
        /// Only successful parses are stored, and nothing is ever removed, so a parsed asset stays
        /// referenced by this table.
        /// </summary>
        public static Dictionary<TextAsset, TextFontData> FontDataTable = new Dictionary<TextAsset, TextFontData>();

        /// <summary>
        /// The size that stored glyph metrics are taken to describe; requested sizes are scaled
        /// relative to it.
        /// </summary>
        public static int                                 DefaultFontSize = 100;

        public TextFontDataManager()
        {
        }

        public static TextFontData ParseFont(TextAsset asset)
        {
            // Only text that starts with "info" is parsed; anything else yields null.
            if(asset.text.Substring(0, 4).Equals("info"))
            {
                TextFontData fontdata = new TextFontData();
                string[]     lines    = asset.text.Split('\n');
                int          cnt      = 0;
                int          index    = 0;

                for(int i = 0; i < lines.Length; i++)
                {
                    // Skips lines too short to hold a six-character tag, such as blank lines.
                    if(lines[i].Length <= 6) continue;

                    // The common line supplies the atlas size used to normalise UVs. It must come
                    // before the chars line, because the scan stops there.
                    if(lines[i].Substring(0, 6).Equals("common"))
                    {
                        string[] fields = {"scaleW", "scaleH"};
                        string[] values = _ParseFields(lines[i], fields);
                        fontdata.Width  = int.Parse(values[0]);
                        fontdata.Height = int.Parse(values[1]);
                    }
                    else if(lines[i].Substring(0, 6).Equals("chars "))
                    {
                        // The count runs from just after "count=" to the end of the line, and the
                        // glyph lines are taken to follow immediately. Without a chars line, cnt
                        // stays 0 and the font has no glyphs.
                        int    pos       = lines[i].IndexOf("count=");
                        string count_str = lines[i].Substring(pos + "count=".Length);
                        cnt   = int.Parse(count_str);
                        index = (i + 1);

                        break;
                    }
                }

                for(int i = index; i < (index + cnt); i++)
                {
                    string[] fields = {"id", "x", "y", "width", "height", "xoffset", "yoffset", "xadvance"};
                    string[] values = _ParseFields(lines[i], fields);

                    FontCharacterData data = new FontCharacterData();

                    int    id      = int.Parse(values[0]);
                    data.Value = id;

                    int    x       = int.Parse(values[1]);
                    int    y       = int.Parse(values[2]);
                    int    width   = int.Parse(values[3]);
                    int    height  = int.Parse(values[4]);
                    int    offsetx = int.Parse(values[5]);
                    int    offsety = int.Parse(values[6]);
                    int    advance = int.Parse(values[7]);

                    // Worked example: yoffset 10 and height 30 give Starty -40 and Endy -10. The
                    // glyph then hangs 10 units below the top line with y growing upward.
                    data.Startx = offsetx;
                    data.Starty = -offsety - height;

                    data.Endx = offsetx + width;
                    data.Endy = -offsety;

                    data.Advance = advance;

                    // Worked example: x 64, y 128, a 32x32 glyph and a 256x256 atlas give u from
                    // 0.25 to 0.375, v top 1 - 128/256 = 0.5 and v bottom 1 - 160/256 = 0.375.
                    data.UV_Leftbottom  = new Vector2((float)x / fontdata.Width, 1 - (float)(y + height) / fontdata.Height);
                    data.UV_Lefttop     = new Vector2((float)x / fontdata.Width, 1 - (float)(y) / fontdata.Height);
                    data.UV_Rightbottom = new Vector2((float)(x + width) / fontdata.Width, 1 - (float)(y + height) / fontdata.Height);
                    data.UV_Righttop    = new Vector2((float)(x + width) / fontdata.Width, 1 - (float)(y) / fontdata.Height);

                    // A repeated id makes Dictionary.Add throw and aborts the parse.
                    fontdata.Characters.Add(id, data);
                }

                return fontdata;
            }

            return null;
        }

        /// <summary>
        /// Each name is matched at its first occurrence in the line, so a key that begins a longer
        /// key, such as x in xoffset, must appear first. The value runs from past the '=' to the
        /// next space inclusive: in "x=12 y=3", x gives startindex 1, endindex 4 and "12 ", which
        /// int.Parse accepts. A value with no space after it makes IndexOf return -1 and Substring
        /// throw.
        /// </summary>
        private static string[] _ParseFields(string s, string[] field_names)
        {
            string[] ret = new string[field_names.Length];

            for(int i = 0; i < field_names.Length; i++)
            {
                int    startindex = s.IndexOf(field_names[i]) + field_names[i].Length;
                int    endindex   = s.IndexOf(" ", startindex);
                string substr     = s.Substring(startindex + 1, endindex - startindex);
                ret[i] = substr;
            }

            return ret;
        }

        public static TextFontData RequestFontData(TextAsset asset)
        {
            // A null asset returns null without touching the cache.
            if(asset == null) return null;

            TextFontData fontdata = null;

            if(!FontDataTable.TryGetValue(asset, out fontdata))
            {
                // A failed parse is not cached, so the same asset is parsed again on every later
                // request.
                fontdata = ParseFont(asset);
                if(fontdata != null)
                {
                    FontDataTable.Add(asset, fontdata);
                }
            }

            return fontdata;
        }

        public static FontCharacterData GetCharacterData(TextAsset asset, int value, int font_size)
        {
            TextFontData fontdata = RequestFontData(asset);

            if(fontdata != null)
            {
                FontCharacterData source = null;
                // Scaling is applied to this copy so that the cached glyph keeps its base-size
                // values.
                FontCharacterData ret    = new FontCharacterData();
                if(fontdata.Characters.TryGetValue(value, out source))
                {
                    ret.Copy(source);

                    // Float division keeps fractions: font_size 20 over 100 gives rate 0.2, so an
                    // advance of 50 becomes 10. UVs are not scaled.
                    float rate = (float)font_size / DefaultFontSize;
                    ret.Startx   *= rate;
                    ret.Starty   *= rate;
                    ret.Endx     *= rate;
                    ret.Endy     *= rate;
                    ret.Advance  *= rate;
                    return ret;
                }
            }

            return null;
        }

        /// <summary>
        /// Holds the atlas size in pixels from the common line and the glyphs keyed by character
        /// id.
        /// </summary>
        public class TextFontData
        {
            public int Width;

            public int Height;

            public Dictionary<int, FontCharacterData> Characters = new Dictionary<int, FontCharacterData>();

            public TextFontData()
            {
            }

            /// <summary>
            /// Returns null when the id has no glyph.
            /// </summary>
            public FontCharacterData GetData(int value)
            {
                FontCharacterData data = null;
                Characters.TryGetValue(value, out data);
                return data;
            }
        }

        /// <summary>
        /// Positions are in font units relative to the pen position; UVs are normalised atlas
        /// coordinates.
        /// </summary>
        public class FontCharacterData
        {
            /// <summary>
            /// Remains -1 until set from a parsed id.
            /// </summary>
            public int Value = -1;

            public Vector2 UV_Lefttop;

            public Vector2 UV_Leftbottom;

            public Vector2 UV_Righttop;

            public Vector2 UV_Rightbottom;

            public float Startx;

            public float Starty;

            public float Endx;

            public float Endy;

            public float Advance;

            public FontCharacterData()
            {
            }

            public void Copy(FontCharacterData font_data)
            {
                // Copying onto itself is skipped.
                if(font_data == this) return;

                Value          = font_data.Value;
                UV_Lefttop     = font_data.UV_Lefttop;
                UV_Leftbottom  = font_data.UV_Leftbottom;
                UV_Righttop    = font_data.UV_Righttop;
                UV_Rightbottom = font_data.UV_Rightbottom;
                Startx         = font_data.Startx;
                Starty         = font_data.Starty;
                Endx           = font_data.Endx;
                Endy           = font_data.Endy;
                Advance = font_data.Advance;
            }
        }
    }
}
