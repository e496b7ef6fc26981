using System;

namespace ValdeLiaLib
{
    public class CarType
    {
        /// <summary>
        /// The sw argument comes before tr, while the text order is Tr, Sw.
        /// </summary>
        public CarType(int id, String de, String es, String fr, String en, String it, String nl, String dk, String nr, String sw, String tr)
        {
            Id = id;
            De = de;
            Es = es;
            Fr = fr;
            En = en;
            It = it;
            Nl = nl;
            Dk = dk;
            Nr = nr;
            Tr = tr;
            Sw = sw;
        }

        public static CarType FromText(String textrepresentation)
        {
            String[] delimiter = { ValdeLiaLib.Data.DELIMITER };
            String[] texts = textrepresentation.Split(delimiter, StringSplitOptions.None);
            if (!texts[0].Equals("CarType"))
                throw new System.ArgumentException("Dies ist kein CarType Objekt: " + textrepresentation);
            // Needs 12 fields; a shorter line throws. Field 10 is Tr and field 11 is Sw, as ToText writes them.
            return new CarType(Int32.Parse(texts[1]), texts[2], texts[3], texts[4], texts[5], texts[6], texts[7], texts[8], texts[9], texts[11], texts[10]);
        }

        public String ToText()
        {
            String DEL = ValdeLiaLib.Data.DELIMITER;
            // Field order is De, Es, Fr, En, It, Nl, Dk, Nr, Tr, Sw; FromText reads the last two
            // back into the same fields.
            return String.Format("CarType{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}{15}{16}{17}{18}{19}{20}{21}",
                DEL, Id, DEL, De, DEL, Es, DEL, Fr, DEL, En, DEL, It, DEL, Nl, DEL, Dk, DEL, Nr, DEL, Tr, DEL, Sw);
        }

        public int Id { get; private set; }

        public String De { get; set; }

        public String Es { get; set; }

        public String Fr { get; set; }

        public String En { get; set; }

        public String It { get; set; }

        public String Nl { get; set; }

        public String Dk { get; set; }

        public String Nr { get; set; }

        public String Sw { get; set; }

        public String Tr { get; set; }

        public override string ToString()
        {
            return De;
        }

        public void SetId(int id)
        {
            if (Id == 0)
            {
                Id = id;
            }
            if (Id != id)
            {
                throw new InvalidOperationException(String.Format("Id im Objekt CarType kann nur einmal gesetzt werden, hatte aber schon der Wert {0}", Id));
            }
        }
    }
}
