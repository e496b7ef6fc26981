/*
 * Holds one image record with its Id, usage, base name, extension and raw encoded bytes. The text
 * form carries only the metadata, so FromText leaves Raw null. Drawable can decode only after
 * bytes are supplied, such as those ImageStreamReader.getImage returns.
 */
using System;
using System.Drawing;
using System.IO;

namespace ValdeLiaLib
{
    public class Image
    {
        private byte[] _raw;

        public Image(int id, UsageType usageType, String basisname, String extension, byte[] raw)
        {
            Usage = usageType;
            Id = id;
            Basisname = basisname;
            // All leading dots are stripped, so .jpg and jpg are stored alike.
            Extension = extension.TrimStart('.');
            Raw = raw;
        }

        public static Image FromText(String textrepresentation)
        {
            String[] delimiter = { ValdeLiaLib.Data.DELIMITER };
            String[] texts = textrepresentation.Split(delimiter, StringSplitOptions.None);
            if (!texts[0].Equals("Image"))
                throw new System.ArgumentException("Dies ist kein Image Objekt: " + textrepresentation);
            return new Image(Int32.Parse(texts[1]), (UsageType)(Int32.Parse(texts[2])), texts[3], texts[4], null);
        }

        public String ToText()
        {
            String DEL = ValdeLiaLib.Data.DELIMITER;
            return String.Format("Image{0}{1}{2}{3}{4}{5}{6}{7}",
                DEL, Id, DEL, (int)Usage, DEL, Basisname, DEL, Extension);
        }

        public UsageType Usage { get; private set; }

        public int Id { get; private set; }

        public String Basisname { get; set; }

        public String Extension { get; set; }

        public byte[] Raw
        {
            get { return _raw; }
            set { _raw = value; }
        }

        /// <summary>
        /// Returns null instead of throwing when the bytes cannot be decoded, including when Raw is
        /// null.
        /// </summary>
        public System.Drawing.Image Drawable()
        {
            try
            {
                return System.Drawing.Image.FromStream(new MemoryStream(_raw));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passing 0 clears the Id and never throws, so the image can get a new Id afterwards. Any
        /// other value is set only while Id is 0, and a different value after that throws.
        /// </summary>
        public void SetId(int id)
        {
            if (id == 0)
                Id = 0;
            if (Id == 0)
            {
                Id = id;
            }
            if (Id != id)
            {
                throw new InvalidOperationException(String.Format("Id im Objekt Image kann nur einmal gesetzt werden, hatte aber schon der Wert {0}", Id));
            }
        }
    }
}
