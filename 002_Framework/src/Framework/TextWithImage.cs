/*
 * A UI Text that draws emoji tokens matching the regex (a bracket, an uppercase letter, digits, a
 * bracket) as image quads. On each mesh rebuild it loads the shared token-to-ImageInfo table, then
 * collects the tokens found in the text that the table contains. _InsertSpace next regenerates the
 * text one token at a time. A token that would pass the right edge gets a no-break space in front
 * of it; a token that fits is shortened to two characters and its position recorded. The fill step
 * then draws each recorded pair of character quads as one quad and writes the image rectangle into
 * uv1. Layout sizes measure each regex match as two characters.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Framework
{
	public class TextWithImage : Text
      {
            //表情大小
            private const float _RECT_WIDTH = 40;

            //表情文本长度
            private const int _IMG_WIDTH = 2;

            //表情自定义关键字
            private const string _IMG_STRING = "[E";

            //无换行空格
            private const string _SPACE_WITHOUT_NEW_LINE = "\u00A0";

            //图片集合
            private static Dictionary<string, ImageInfo> _image_dictionary = null;

            //图文混排信息 位置-图片信息
            private Dictionary<int, ImageInfo> _text_image_info;

            //临时存储文本中的表情信息
            private List<ImageInfo> _temp_info;

            //解决拼接字段间出现空格的问题
            private Vector2 rounding_offset;

            //字符所占面片
            private IList<UIVertex> _verts = null;
            /// <summary>
            /// Count of generator vertices to draw: all but the last four, cut further in
            /// _AddFillWithoutOffset when a token could not be placed.
            /// </summary>
            private int _vert_count = 0;

            //临时属性
            private readonly UIVertex[] _temp_verts = new UIVertex[4];
            private float _units_per_pixel = 1;

            //正则匹配
            private Regex _emoji_regex = new Regex(@"\[[A-Z][0-9]+\]");

            //文本
            private StringBuilder _text = null;

            public float StartPositon = 0;

            /// <summary>
            /// Shift between a token's index in the original text and its position in _text. It
            /// grows by 1 for each inserted space and shrinks by the characters removed from each
            /// placed token.
            /// </summary>
            private int _len_move = 0;

            private string content = string.Empty;

            public TextWithImage()
            {
            }

            #region impl for interface
            //重写
            public override float preferredWidth
            {
                  get
                  {
                        var settings = GetGenerationSettings(Vector2.zero);
                        // Every regex match is measured as the two characters "[E", whether or not
                        // the table contains it; _IMG_WIDTH (2) is added before dividing by
                        // pixelsPerUnit.
                        return (cachedTextGeneratorForLayout.GetPreferredWidth(_GetReplacedText(), settings) + _IMG_WIDTH) / pixelsPerUnit;
                  }
            }

            //重写
            public override float preferredHeight
            {
                  get
                  {
                        // Height is measured at the current pixel-adjusted width with unlimited
                        // height, using the same shortened text.
                        var settings = GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0.0f));
                        return cachedTextGeneratorForLayout.GetPreferredHeight(_GetReplacedText(), settings) / pixelsPerUnit;
                  }
            }
            #endregion
            #region method
            // 重写绘制mesh
            protected override void OnPopulateMesh(VertexHelper to_fill)
            {
                  // Without a font, nothing is generated and the vertex helper is not cleared.
                  if (font == null)
                        return;

                  // The order matters: the table must be loaded before tokens are matched, and
                  // tokens must be matched before _InsertSpace places them.
                  _GetImageInformationFromFile();
                  _GetImageInformationFromText();

                  // Set while the generator runs, the same way the base Text does it, and cleared
                  // again at the end.
                  m_DisableFontTextureRebuiltCallback = true;
                  // Also stores rounding_offset for _AddFillWithOffset.
                  var is_exit_off = _ExitOffset();
                  _InsertSpace();
                  //生成文字
                  _vert_count = _verts.Count - 4;

                  to_fill.Clear();

                  // _vert_count leaves out the generator's last four vertices; if none remain, the
                  // mesh stays empty.
                  if (_vert_count > 0)
                  {
                        // Pictures are only built in the path without offset. When the pivot point
                        // falls between pixels, text without pictures is drawn with the rounding
                        // offset applied; text with pictures still takes the picture path.
                        if (is_exit_off && _text_image_info.Count == 0)
                        {
                              _AddFillWithOffset(to_fill);
                        }
                        else
                        {
                              _AddFillWithoutOffset(to_fill);
                        }
                  }

                  // Per-rebuild state is dropped so the next rebuild starts from the text again;
                  // tokens _InsertSpace could not place are thrown away here.
                  _temp_info.Clear();
                  _text_image_info.Clear();
                  m_DisableFontTextureRebuiltCallback = false;
            }

            //获取图片信息
            private void _GetImageInformationFromFile()
            {
                  // Loaded once and shared by every instance through the static field; if the call
                  // returns null, it is tried again on the next rebuild.
                  if (_image_dictionary == null)
                  {
                        _image_dictionary = FaceConfig.Instance.GetFaceInfo();
                  }
            }

            //获取图片信息
            private void _GetImageInformationFromText()
            {
                  if (_temp_info == null)
                  {
                        _temp_info = new List<ImageInfo>();
                  }
                  _temp_info.Clear();
                  // Tokens are only looked for when rich text is on. Matches missing from the
                  // table stay as plain text, and index holds the match's position in the original
                  // text.
                  if (supportRichText)
                  {
                        MatchCollection match_collection = _emoji_regex.Matches(text);
                        for (int i = 0; i < match_collection.Count; i++)
                        {
                              ImageInfo info = new ImageInfo();

                              if (_image_dictionary.TryGetValue(match_collection[i].Value, out info))
                              {
                                    info.index = match_collection[i].Index;
                                    _temp_info.Add(info);
                              }
                        }
                  }
            }

            //获取转换过的文本
            private string _GetReplacedText()
            {
                  // With rich text on, every match becomes "[E", the same two-character length a
                  // placed token keeps in _InsertSpace.
                  return supportRichText ? _emoji_regex.Replace(m_Text, _IMG_STRING) : m_Text;
            }

            //像素补齐
            private bool _ExitOffset()
            {
                  // Finds the alignment's anchor point in the rect and compares it with its
                  // pixel-snapped position.
                  var rect = this.rectTransform.rect;
                  var pivot = GetTextAnchorPivot(alignment);

                  var point = new Vector2();
                  point.x = Mathf.Lerp(rect.xMin, rect.xMax, pivot.x);
                  point.y = Mathf.Lerp(rect.yMin, rect.yMax, pivot.y);

                  rounding_offset = PixelAdjustPoint(point) - point;
                  if (rounding_offset != Vector2.zero)
                  {
                        return true;
                  }
                  else
                  {
                        return false;
                  }
            }

            /// <summary>
            /// Regenerates _text again and again, handling the first pending token on each pass,
            /// until none remain or one cannot be placed. Tokens are handled in order of position,
            /// so _len_move stays right for the ones after.
            /// </summary>
            private void _InsertSpace()
            {
                  _len_move = 0;
                  _text = new StringBuilder();
                  _text.Append(this.text);
                  if (_text_image_info == null)
                  {
                        _text_image_info = new Dictionary<int, ImageInfo>();
                  }
                  _text_image_info.Clear();
                  // Generation uses the full rect size, so the vertex positions show the wrapping
                  // that will be drawn.
                  var settings = GetGenerationSettings(this.rectTransform.rect.size);

                  while (true)
                  {
                        this.cachedTextGenerator.Populate(_text.ToString(), settings);

                        _verts = this.cachedTextGenerator.verts;
                        // Stops when no tokens remain or the generator made no more than one quad.
                        if (_temp_info.Count <= 0 || _verts.Count <= 4)
                        {
                              break;
                        }
                        //当前图片位置,第一个字符的顶点位置
                        int image_index_begin = _temp_info[0].index + _len_move;       
                        // Character k uses vertices 4k to 4k+3. The check below requires the quad
                        // after the token's second character, up to vertex 4 × end + 7, to exist.
                        int image_index_end = image_index_begin + _IMG_WIDTH - 1;  //图片最后一个字符的顶点位置
                                                                                   //如果最后一个顶点位置大于总顶点数
                                                                                   //超出框则整体换行
                        if ((image_index_end * 4+7) >= _verts.Count)
                        {
                              break;
                        }

                        float width = 0;
                        //计算图片所占像素
                        for (int i = image_index_begin; i <= image_index_end; i++)
                        {
                              // A character's width is the x of its vertex 1 minus the x of its
                              // vertex 0.
                              width += (_verts[i * 4 + 1].position.x - _verts[i * 4].position.x);
                        }
                        width /= pixelsPerUnit;
                        if (width >= rectTransform.rect.width)  //如果图片宽度大于框则退出，这种情况是死循环源
                        {
                              break;
                        }
                        
                        //如果当前图片左位置位置已经超出则换行
                        var pos = _verts[image_index_begin * 4];
                        // When the token would pass the rect's right edge, a no-break space goes
                        // in front of it. The loop regenerates with the token one character
                        // further on and does not use it up.
                        if ((pos.position.x / pixelsPerUnit) + width > this.rectTransform.rect.xMax)
                        {
                              _len_move += 1;
                              _text.Insert(image_index_begin, _SPACE_WITHOUT_NEW_LINE, 1);
                        }
                        else
                        {
                              // Otherwise only the first _IMG_WIDTH characters of the token are
                              // kept. With KeyLength 5 at position 3, characters 5 to 7 are
                              // removed, the entry is stored under position 3, and _len_move drops
                              // by 3 for the tokens that follow.
                              var replace_num = _temp_info[0].KeyLength - _IMG_WIDTH;
                              _text.Remove(image_index_begin + _IMG_WIDTH, replace_num);
                              _text_image_info.Add(_temp_info[0].index + _len_move, _temp_info[0]);
                              _temp_info.RemoveAt(0);
                              _len_move -= replace_num;
                        }
                  }
            }

            //增加面片（补偿偏移）
            private void _AddFillWithOffset(VertexHelper to_fill)
            {
                  // Draws every quad unchanged apart from scaling by 1/pixelsPerUnit and adding
                  // rounding_offset; i & 3 fills _temp_verts, and every fourth vertex emits a
                  // quad.
                  for (int i = 0; i < _vert_count; i++)
                  {
                        int temp_index = i & 3;
                        _temp_verts[temp_index] = _verts[i];
                        _temp_verts[temp_index].position *= (1 / pixelsPerUnit);
                        _temp_verts[temp_index].position.x += rounding_offset.x;
                        _temp_verts[temp_index].position.y += rounding_offset.y;
                        if (temp_index == 3)
                              to_fill.AddUIVertexQuad(_temp_verts);
                  }
            }

            //增加面片（未补偿偏移）
            private void _AddFillWithoutOffset(VertexHelper to_fill)
            {
                  // If a token is still pending, drawing stops at its first vertex, so that token
                  // and all text after it are not drawn. A pending token at position 10 limits
                  // drawing to 40 vertices.
                  int min_len = 0;
                  if (_temp_info.Count > 0)
                  {
                        min_len = _temp_info[0].index + _len_move;
                        min_len *= 4;
                        if (min_len < _vert_count)
                        {
                              _vert_count = min_len; 
                        }
                  }

                  for (int i = 0; i < _vert_count;)
                  {
                        ImageInfo info;
                        int index = i / 4;
                        // A position recorded by _InsertSpace becomes one image quad covering both
                        // kept characters, using 8 vertices.
                        if (_text_image_info.TryGetValue(index, out info))
                        {
                              _SetWordRect1(i, i + 4);
                              _SetImageUV(index, info);
                              i += 8;
                        }
                        else
                        {
                              var width = (_verts[i + 1].position.x - _verts[i].position.x) * _units_per_pixel;
                              // Any other character is drawn as its own glyph quad.
                              _SetWordRect(i);
                              i += 4;
                        }
                        // Both branches leave the quad to draw in _temp_verts.
                        to_fill.AddUIVertexQuad(_temp_verts);
                  }
            }

            private void _SetWordRect( int vert_index)
            {
                  // Copies the quad in reverse vertex order and scales it by 1/pixelsPerUnit, the
                  // same as _SetWordRect1.
                  for (int j = 0; j < 4; j++)
                  {
                        _temp_verts[3 - j] = _verts[vert_index + j];
                  }
                  _temp_verts[0].position *= (1/pixelsPerUnit);
                  _temp_verts[1].position *= (1/pixelsPerUnit);
                  _temp_verts[2].position *= (1/pixelsPerUnit);
                  _temp_verts[3].position *= (1/pixelsPerUnit);
            }

            /// <summary>
            /// Widens the first character's quad so it covers both token characters. The width is
            /// measured from the first quad's vertex 0 to the second quad's vertex 1, and copied
            /// vertices 1 and 2 are moved to copied vertex 0's x plus that width.
            /// </summary>
            private void _SetWordRect1(int vert_index, int end_index)
            {
                  for (int j = 0; j < 4; j++)
                  {
                        _temp_verts[3 - j] = _verts[vert_index + j];
                  }
                  float height = _verts[vert_index + 1].position.y - _verts[vert_index + 2].position.y;
                  
                  float width = 0;
                  width = _verts[end_index + 1].position.x - _verts[vert_index].position.x;
                  _temp_verts[2].position.x = _temp_verts[0].position.x + width;
                  _temp_verts[1].position.x = _temp_verts[0].position.x + width;

                  _temp_verts[0].position *= (1 / pixelsPerUnit);
                  _temp_verts[1].position *= (1/pixelsPerUnit);
                  _temp_verts[2].position *= (1 / pixelsPerUnit);
                  _temp_verts[3].position *= (1/pixelsPerUnit);
            }

            private int _GetWordPosition(int i)
            {
                  return 0;
            }

            //替换该位置的图片
            private void _SetImageUV(int index, ImageInfo info)
            {
                  // Sets uv1 to a rectangle from X + s to X + Size − s and from Y + s to Y + Size
                  // − s, where s is Size/64. Size 32 gives s = 0.5, so x runs from X + 0.5 to X +
                  // 31.5.
                  float size = (_text_image_info[index].Size / 32f) / 2;
                  _temp_verts[0].uv1 = new Vector2(_text_image_info[index].X + size, _text_image_info[index].Y + size);
                  _temp_verts[1].uv1 = new Vector2((_text_image_info[index].X - size) + _text_image_info[index].Size, _text_image_info[index].Y + size);
                  _temp_verts[2].uv1 = new Vector2((_text_image_info[index].X - size) + _text_image_info[index].Size, (_text_image_info[index].Y - size) + _text_image_info[index].Size);
                  _temp_verts[3].uv1 = new Vector2((_text_image_info[index].X + size), (_text_image_info[index].Y - size) + _text_image_info[index].Size);
            }
            #endregion
      }
}
