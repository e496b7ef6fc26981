/*
 * Reads a catalog from the file named by the first argument and prints it as a tree: each
 * manufacturer, then its cars with their car type, then each car's colors in both RGB and CMYK.
 * After that it shows the registration dialog modally and echoes its result and the four input
 * fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValdeLiaLib;
using ZenraVia;

namespace Example
{
    class Program
    {
        static void Main(String[] args)
        {
            // Needs at least one argument; with none, indexing args throws before anything is
            // printed.
            Data data = Data.FromStrings(File.ReadAllLines(args[0]));
            foreach (Manufacturer manufacturer in data.Manufacturers())
            {
                Console.WriteLine(manufacturer);
                foreach (Car car in data.Cars(manufacturer))
                {
                    Console.WriteLine("  " + car + " (" + data.CarType(car) + ")");
                    foreach (ValdeLiaLib.Color color in data.Colors(car))
                    {
                        Console.WriteLine(String.Format("    Farbe {0}: RGB {1},{2},{3} CMYK {4},{5},{6},{7}",
                            color.Id, color.R, color.G, color.B, color.C, color.M, color.Y, color.K));
                    }
                }
            }
            // The four input texts are read after ShowDialog returns but inside the using block,
            // so they are read before the form is disposed.
            using (RegistrationFrm frm = new RegistrationFrm())
            {
                DialogResult result = frm.ShowDialog();
                Console.WriteLine("Ergebnis: " + result);
                Console.WriteLine("Kundennummer: " + frm.KdnrInput.Text);
                Console.WriteLine("Pkw: " + frm.PkwInput.Text);
                Console.WriteLine("Lkw: " + frm.LkwInput.Text);
                Console.WriteLine("Nutz: " + frm.NutzInput.Text);
            }
        }
    }
}
