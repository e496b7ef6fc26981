/*
 * Holds one color of a car, given either as RGB or as CMYK. Each constructor stores the model it
 * was given and works out the other one, so all seven channel properties are filled. ToText writes
 * only the channels of the model named by Type. FromText reads Type back to pick the matching
 * constructor, which works out the other model again on load.
 */
using System;
using System.Linq;

namespace ValdeLiaLib
{
    public class Color
    {
        /// <summary>
        /// RGB channels are expected in 0..255, and the derived C, M, Y and K are percentages
        /// rounded to the nearest integer. For example, 255, 0, 0 gives c=0, m=1, y=1, k=0, and so
        /// C=0, M=100, Y=100, K=0.
        /// </summary>
        public Color(int id, int car, int r, int g, int b)
        {
            Id = id;
            Type = ColorType.rgb;
            Car = car;
            R = r;
            G = g;
            B = b;
            // Umrechnung rbg -> cmyk
            // wird nur intern "gemerkt"
            double c = 0.0;
            double m = 0.0;
            double y = 0.0;
            double k = 1.0;
            // Pure black takes the defaults: with r=g=b=0, c, m and y would all be 1, k would
            // become 1 and the division by 1-k would divide by zero. Any other input keeps k below
            // 1.
            if (r!=0 || g!=0 || b!=0)
            {
                c = 1.0 - (r/255.0);
                m = 1.0 - (g/255.0);
                y = 1.0 - (b/255.0);
                k = Math.Min(c, Math.Min(m, y));
                c = (c - k) / (1.0 - k);
                m = (m - k) / (1.0 - k);
                y = (y - k) / (1.0 - k);
            }
            C = Convert.ToInt32(c * 100.0);
            M = Convert.ToInt32(m * 100.0);
            Y = Convert.ToInt32(y * 100.0);
            K = Convert.ToInt32(k * 100.0);
        }

        /// <summary>
        /// K at 100 or more gives black directly. For example, 0, 100, 100, 0 gives
        /// r=255*(1-0)=255, g=255*(1-1)=0 and b=0.
        /// </summary>
        public Color(int id, int car, int c, int m, int y, int k)
        {
            Id = id;
            Type = ColorType.cmyk;
            Car = car;
            C = c;
            M = m;
            Y = y;
            K = k;
            // Umrechnung cmyk -> rgb
            // wird nur intern "gemerkt"
            int r = 0;
            int g = 0;
            int b = 0;
            if (k < 100) {
                double c1 = c / 100.0;
                double m1 = m / 100.0;
                double y1 = y / 100.0;
                double k1 = k / 100.0;
                r = Convert.ToInt32(255*(1 - (c1 * (1 - k1) + k1)));
                g = Convert.ToInt32(255*(1 - (m1 * (1 - k1) + k1)));
                b = Convert.ToInt32(255*(1 - (y1 * (1 - k1) + k1)));
            }
            R = r;
            G = g;
            B = b;
        }

        public static Color FromText(String textrepresentation)
        {
            String[] delimiter = { ValdeLiaLib.Data.DELIMITER };
            String[] texts = textrepresentation.Split(delimiter, StringSplitOptions.None);
            if (!texts[0].Equals("Color"))
                throw new System.ArgumentException("Dies ist kein Color Objekt: " + textrepresentation);
            // Field 3 holds the numeric ColorType. An RGB line needs seven fields. Any other type
            // value takes the CMYK path and needs eight fields. A shorter line throws.
            ColorType type = (ColorType)(Int32.Parse(texts[3]));
            if (type == ColorType.rgb)
                return new Color(Int32.Parse(texts[1]), Int32.Parse(texts[2]), Int32.Parse(texts[4]), Int32.Parse(texts[5]), Int32.Parse(texts[6]));
            else
                return new Color(Int32.Parse(texts[1]), Int32.Parse(texts[2]), Int32.Parse(texts[4]), Int32.Parse(texts[5]), Int32.Parse(texts[6]), Int32.Parse(texts[7]));
        }

        public String ToText()
        {
            String DEL = ValdeLiaLib.Data.DELIMITER;
            if (Type == ColorType.rgb)
                return String.Format("Color{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}", 
                    DEL, Id, DEL, Car, DEL, (int)Type, DEL, R, DEL, G, DEL, B);
            else
                return String.Format("Color{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}",
                    DEL, Id, DEL, Car, DEL, (int)Type, DEL, C, DEL, M, DEL, Y, DEL, K);
        }

        public ColorType Type { get; private set; }

        public int Car { get; private set; }

        public int Id { get; private set; }

        public int R { get; private set; }

        public int G { get; private set; }

        public int B { get; private set; }

        public int C { get; private set; }

        public int M { get; private set; }

        public int Y { get; private set; }

        public int K { get; private set; }

        /// <summary>
        /// The Id is assigned only while it is still 0. A later call with a different value,
        /// including 0, throws, while repeating the same value is accepted.
        /// </summary>
        public void SetId(int id)
        {
            if (Id == 0)
            {
                Id = id;
            }
            if (Id != id)
            {
                throw new InvalidOperationException(String.Format("Id im Objekt Color kann nur einmal gesetzt werden, hatte aber schon der Wert {0}", Id));
            }
        }
    }
}
