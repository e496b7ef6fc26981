/*
 * Holds a manufacturer's Id, display name and logo image type, with text conversion in the same
 * delimiter format as the other records. The text form holds only Id, DisplayName and ImageType.
 * Demo is not written, so it is recomputed by Data.initDemoFlags after loading.
 */
using System;

namespace ValdeLiaLib
{
    public class Manufacturer
    {
        public Manufacturer(int id, String displayName, String imageType)
        {
            Id = id;
            DisplayName = displayName;
            ImageType = imageType;
        }

        /// <summary>
        /// Needs at least four fields, the first of which must be Manufacturer; a shorter line
        /// throws.
        /// </summary>
        public static Manufacturer FromText(String textrepresentation)
        {
            String[] delimiter = { ValdeLiaLib.Data.DELIMITER };
            String[] texts = textrepresentation.Split(delimiter, StringSplitOptions.None);
            if (!texts[0].Equals("Manufacturer"))
                throw new System.ArgumentException("Dies ist kein Manufacturer Objekt: " + textrepresentation);
            return new Manufacturer(Int32.Parse(texts[1]), texts[2], texts[3]);
        }

        public String ToText()
        {
            String DEL = ValdeLiaLib.Data.DELIMITER;
            return String.Format("Manufacturer{0}{1}{2}{3}{4}{5}", DEL, Id, DEL, DisplayName, DEL, ImageType);
        }

        public int Id { get; private set; }
        public String DisplayName { get; private set; }
        public String ImageType { get; set; }
        public bool Demo { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// The Id is set only while it is 0. A different value after that, including 0, throws,
        /// while repeating the same value does nothing.
        /// </summary>
        public void SetId(int id)
        {
            if (Id == 0)
            {
                Id = id;
            }
            if (Id != id)
            {
                throw new InvalidOperationException(String.Format("Id im Objekt Manufacturer kann nur einmal gesetzt werden, hatte aber schon der Wert {0}", Id));
            }
        }
    }

}
