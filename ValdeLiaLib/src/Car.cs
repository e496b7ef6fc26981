/*
 * Holds one vehicle record and converts it to and from a single text line tagged "Car", with
 * fields separated by Data.DELIMITER. FromText splits the line, checks the tag, parses the integer
 * fields and builds the object through the constructors. ToText writes the same fields back in the
 * same order. Id can only be changed from outside through SetId, and Data stores cars under that
 * Id.
 */
using System;

namespace ValdeLiaLib
{
    public class Car
    {
        /// <summary>
        /// Dimensions and year stay as text exactly as given; Demo stays 0 with this overload.
        /// </summary>
        public Car(int id, String category, int manufacturer, String basename, String displayname, int cartype, String yearof, String length,
            String height, String wheelbase, String width, int internet, int handbuch, int bearbeiten, String ausgabe)
        {
            Id = id;
            Category = category;
            Manufacturer = manufacturer;
            BaseName = basename;
            DisplayName = displayname;
            CarType = cartype;
            YearOf = yearof;
            LengthMM = length;
            Height = height;
            WheelBase = wheelbase;
            Width = width;
            Internet = internet;
            Handbuch = handbuch;
            Bearbeiten = bearbeiten;
            Ausgabe = ausgabe;
        }

        /// <summary>
        /// Chains to the first constructor so all shared fields are assigned there, then sets Demo.
        /// </summary>
        public Car(int id, String category, int manufacturer, String basename, String displayname, int cartype, String yearof, String length,
            String height, String wheelbase, String width, int internet, int handbuch, int bearbeiten, String ausgabe, int demo) :
            this(id, category, manufacturer, basename, displayname, cartype, yearof, length,
            height, wheelbase, width, internet, handbuch, bearbeiten, ausgabe)
        { Demo = demo; 
        }
        public static Car FromText(String textrepresentation)
        {
            // StringSplitOptions.None keeps empty fields, so an empty value between two delimiters
            // keeps its position and later fields do not shift.
            String[] delimiter = { ValdeLiaLib.Data.DELIMITER };
            String[] texts = textrepresentation.Split(delimiter, StringSplitOptions.None);
            // Exact match on the tag, so a "CarType" line passed here is rejected even though it
            // starts with "Car".
            if (!texts[0].Equals("Car"))
                throw new System.ArgumentException("Dies ist kein Car Objekt: " + textrepresentation);
            // Fields 1 to 15 are required; a shorter line or a non-numeric integer field throws.
            Car car = new Car(Int32.Parse(texts[1]), texts[2], Int32.Parse(texts[3]), texts[4], texts[5], Int32.Parse(texts[6]), 
                texts[7], texts[8], texts[9], texts[10], texts[11], Int32.Parse(texts[12]), Int32.Parse(texts[13]), Int32.Parse(texts[14]), 
                texts[15]);
            // Field 16 is optional, so lines without a Demo value still load with Demo 0.
            if (texts.Length>16)
                car.Demo = Int32.Parse(texts[16]);
            return car;
        }
        public String ToText()
        {
            string DEL = ValdeLiaLib.Data.DELIMITER;
            // Always writes 17 fields including Demo, so output reads back through the optional
            // branch.
            return String.Format("Car{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}{16}",
                DEL, Id, Category, Manufacturer, BaseName, DisplayName, CarType, YearOf, LengthMM,
                Height, WheelBase, Width, Internet, Handbuch, Bearbeiten, Ausgabe, Demo);
        }

        /// <summary>
        /// Private setter, so after construction only SetId can change the Id.
        /// </summary>
        public int Id { get; private set; }
        public String Category { get; set; }
        public int Manufacturer { get; set; }
        public String BaseName { get; set; }
        public String DisplayName { get; set; }
        public int CarType { get; set; }
        public String YearOf { get; set; }
        public String LengthMM { get; set; }
        public String Height { get; set; }
        public String WheelBase { get; set; }
        public String Width { get; set; }
        public int Internet { get; set; }
        public int Handbuch { get; set; }
        public int Bearbeiten { get; set; }
        public String Ausgabe { get; set; }
        public int Demo { get; set; }

        public override string ToString()
        {
            // For example, DisplayName "A" and BaseName "b" give "A [b]".
            return DisplayName + " [" + BaseName + "]";
        }

        /// <summary>
        /// Id may be set once from 0; setting the same value again is allowed, a different one
        /// throws.
        /// </summary>
        public void SetId(int id)
        {
            // Worked cases: with Id 0, SetId(5) stores 5 and the check below passes. With Id 5,
            // SetId(5) changes nothing. With Id 5, SetId(7) or SetId(0) throws. With Id 0,
            // SetId(0) leaves it 0.
            if (Id == 0)
            {
                Id = id;
            }
            if (Id != id)
            {
                throw new InvalidOperationException(String.Format("Id im Objekt Car kann nur einmal gesetzt werden, hatte aber schon der Wert {0}", Id));
            }
        }
    }
}
