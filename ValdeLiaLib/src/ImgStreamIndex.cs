/*
 * Maps image ids to the position and length of their compressed block in an image file. It
 * converts this table to and from text lines made of ImgIdx, the id, the position and the length,
 * joined by the delimiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeLiaLib
{
    public class ImgStreamIndex
    {
        private Dictionary<int, KeyValuePair<long, int>> _index = new Dictionary<int, KeyValuePair<long, int>>();

        public ImgStreamIndex()
        { 
        }

        /// <summary>
        /// Field 0 of each line is not checked. Fields 1 to 3 are parsed, so a line with fewer
        /// fields or with values that are not numbers throws.
        /// </summary>
        public ImgStreamIndex(String[] strings)
        {
            String[] separators = { ValdeLiaLib.Data.DELIMITER };
            foreach (String s in strings)
            {
                String[] texts = s.Split(separators, StringSplitOptions.None);
                Set(Int32.Parse(texts[1]), Int64.Parse(texts[2]), Int32.Parse(texts[3]));
            }
        }

        public String[] ToText()
        { List<String> strings = new List<String>();
            String DEL = ValdeLiaLib.Data.DELIMITER;
            foreach (int key in _index.Keys)
            {
                strings.Add(String.Format("ImgIdx{0}{1}{2}{3}{4}{5}", DEL, key, DEL, Pos(key), DEL, Len(key)));
            }
            return strings.ToArray();
        }

        public void Set(int imageId, long pos, int len)
        {
            // A repeated id replaces the earlier entry.
            _index[imageId] = new KeyValuePair<long, int>(pos, len);
        }
        /// <summary>
        /// Pos and Len return 0 for an unknown id rather than throwing.
        /// </summary>
        public long Pos(int imageId)
        {
            if (_index.ContainsKey(imageId))
            {
                return _index[imageId].Key;
            }
            return 0;
        }
        public int Len(int imageId)
        {
            if (_index.ContainsKey(imageId))
            {
                return _index[imageId].Value;
            }
            return 0;
        }
    }
}
