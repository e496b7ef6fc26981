/*
 * Tests the catalog library against a fixed catalog of text lines, each a record kind followed by
 * '@'-separated fields. They cover parsing every kind, round-tripping through ToStrings, the demo
 * export and demo state, lookups and their ordering, editing with cascading removal, color
 * conversion, registration codes, the gzip-packed image file with its index, file-name cleanup and
 * error cases.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ValdeLiaLib;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        static readonly String[] Katalog = {
            "Manufacturer@2@Volkswagen@png",
            "Manufacturer@1@Audi@png",
            "CarType@1@Limousine@es@fr@Sedan@it@nl@dk@nr@TR@SW",
            "CarType@2@Kombi@es2@fr2@en2@it2@nl2@dk2@nr2@tr2@sw2",
            "Car@1@pkw@2@golf@Golf@1@1974@4258@1492@2637@1790@1@1@0@2024@1",
            "Car@2@pkw@2@passat@Passat@2@1973@4917@1506@2841@1832@1@0@0@2024",
            "Car@3@pkw@2@golf2@Golf@2@1983@4000@1400@2500@1700@0@0@0@2024@0",
            "Car@4@pkw@1@a4@A4@1@1994@4700@1400@2700@1800@0@0@0@2024@0",
            "Color@5@1@0@255@0@0",
            "Color@3@1@1@0@100@100@0",
            "Color@4@2@0@0@0@0",
            "Image@1@3@Volkswagen@png",
            "Image@2@2@golf@jpg",
            "Image@3@1@golf@jpg",
            "Image@4@4@golf@png",
            "Image@5@4@passat@png",
            "Image@6@1@passat@jpg",
            "ImgIdx@1@0@1200",
        };

        [Fact]
        public void FromStringsLiestAlleArten()
        {
            Data data = Data.FromStrings(Katalog);
            Assert.Equal("Volkswagen", data.Manufacturer(2).DisplayName);
            Assert.Equal("SW", data.CarType(1).Sw);
            Assert.Equal("TR", data.CarType(1).Tr);
            Assert.Equal(1, data.Car(1).Demo);
            Assert.Equal(0, data.Car(2).Demo);
            Assert.Equal("4917", data.Car(2).LengthMM);
            Assert.Equal(ColorType.cmyk, data.Color(3).Type);
            Assert.Equal(UsageType.massblatt, data.Image(4).Usage);
            // A non-numeric id makes the whole FromStrings call fail with FormatException.
            Assert.Throws<FormatException>(() => Data.FromStrings(new[] { "Car@x@pkw" }));
        }

        [Fact]
        public void ToStringsLiestSichGleichZurueck()
        {
            Data data = Data.FromStrings(Katalog);
            // Parse, serialize and parse again must reproduce identical lines; the field checks
            // then show no field is shifted or dropped.
            Data back = Data.FromStrings(data.ToStrings());
            Assert.Equal(data.ToStrings(), back.ToStrings());
            CarType ct = back.CarType(2);
            Assert.Equal(new[] { "Kombi", "es2", "fr2", "en2", "it2", "nl2", "dk2", "nr2", "tr2", "sw2" },
                new[] { ct.De, ct.Es, ct.Fr, ct.En, ct.It, ct.Nl, ct.Dk, ct.Nr, ct.Tr, ct.Sw });
            Car car = back.Car(1);
            Assert.Equal(new Object[] { 1, "pkw", 2, "golf", "Golf", 1, "1974", "4258", "1492", "2637", "1790", 1, 1, 0, "2024", 1 },
                new Object[] { car.Id, car.Category, car.Manufacturer, car.BaseName, car.DisplayName, car.CarType, car.YearOf, car.LengthMM,
                    car.Height, car.WheelBase, car.Width, car.Internet, car.Handbuch, car.Bearbeiten, car.Ausgabe, car.Demo });
            ValdeLiaLib.Color color = back.Color(3);
            Assert.Equal(new[] { 1, 0, 100, 100, 0 }, new[] { color.Car, color.C, color.M, color.Y, color.K });
            ValdeLiaLib.Image image = back.Image(4);
            Assert.Equal("golf", image.Basisname);
            Assert.Equal("png", image.Extension);
            Assert.Equal("png", back.Manufacturer(1).ImageType);
        }

        [Fact]
        public void DemoExportUndDemoZustand()
        {
            Data data = Data.FromStrings(Katalog);
            // Export with the demo flag: golf images and the Volkswagen image stay, passat images
            // are dropped, yet all four Car lines remain.
            String[] demo = data.ToStrings(true);
            Assert.Contains("Image@1@3@Volkswagen@png", demo);
            Assert.Contains("Image@2@2@golf@jpg", demo);
            Assert.Contains("Image@3@1@golf@jpg", demo);
            Assert.Contains("Image@4@4@golf@png", demo);
            Assert.DoesNotContain("Image@5@4@passat@png", demo);
            Assert.DoesNotContain("Image@6@1@passat@jpg", demo);
            Assert.Equal(4, demo.Count(s => s.StartsWith("Car@")));

            // Six images count as demo; after 19 more (ids 10 to 28, total 25) the catalog no
            // longer does.
            Assert.True(data.isDemo());
            for (int i = 10; i < 29; i++)
                data.Set(new ValdeLiaLib.Image(i, UsageType.massblatt, "m" + i, "png", null));
            Assert.False(data.isDemo());

            data.Manufacturer(1).Demo = true;
            // Flags are recomputed from the cars: manufacturer 2 owns demo car 1 and becomes true,
            // and manufacturer 1's manual true is reset because its only car has Demo 0.
            data.initDemoFlags();
            Assert.True(data.Manufacturer(2).Demo);
            Assert.False(data.Manufacturer(1).Demo);
        }

        [Fact]
        public void KatalogDurchsuchen()
        {
            Data data = Data.FromStrings(Katalog);
            Manufacturer vw = data.Manufacturer(2);
            Assert.Equal(new[] { "Audi", "Volkswagen" }, data.Manufacturers().Select(m => m.DisplayName));
            // Volkswagen cars sort by display name, so Passat (2) comes after both Golf entries,
            // with 1 before 3.
            Assert.Equal(new[] { 1, 3, 2 }, data.Cars(vw).Select(c => c.Id));
            // Lookup by car type gives no guaranteed order, so the ids are sorted before
            // comparing.
            Assert.Equal(new[] { 2, 3 }, data.Cars(data.CarType(2)).Select(c => c.Id).OrderBy(i => i));
            // Car 1's colors come back as 3 then 5, although the catalog lists 5 first.
            Assert.Equal(new[] { 3, 5 }, data.Colors(data.Car(1)).Select(c => c.Id));
            Assert.Equal(new[] { "Kombi", "Limousine" }, data.CarTypes().Select(t => t.De));
            Assert.Equal(3, data.Car("golf2").Id);
            Assert.Equal(2, data.CarType("Kombi").Id);
            Assert.Equal(2, data.CarType(data.Car(2)).Id);
            // A null car yields a null type instead of throwing.
            Assert.Null(data.CarType((Car)null));
            Assert.Null(data.Car(99));
            Assert.Equal(new[] { 3, 4 }, data.Images(data.Car(1)).Select(i => i.Id).OrderBy(i => i));
            Assert.Equal(2, data.Image(data.Car(1)).Id);
            Assert.Equal(1, data.Image(vw).Id);
            Assert.Null(data.Image(data.Manufacturer(1)));
            // The extension match ignores case: "PNG" finds the "png" entry.
            Assert.Equal(4, data.Image("golf", "PNG", UsageType.massblatt).Id);
            Assert.Equal(6, data.ImageCount());
        }

        [Fact]
        public void KatalogBearbeiten()
        {
            Data data = Data.FromStrings(new[] {
                "Car@1@pkw@1@golf@Golf@1@1974@4258@1492@2637@1790@1@1@0@2024@0",
                "Color@1@1@0@255@0@0",
                "Image@1@1@golf@jpg", "Image@2@4@golf@png", "Image@3@2@golf@jpg" });
            // Removing the car also removes its color and its usage 1 and 4 images; image 3 (usage
            // 2) survives.
            data.Remove(data.Car(1));
            Assert.Null(data.Car(1));
            Assert.Null(data.Color(1));
            Assert.Equal(new[] { 3 }, data.Images().Select(i => i.Id));

            data.Set(new Manufacturer(1, "Audi", "png"));
            // A second Set with the same id replaces the entry instead of adding one.
            data.Set(new Manufacturer(1, "Seat", "png"));
            Assert.Equal("Seat", data.Manufacturer(1).DisplayName);
            // Removal matches on id only; the empty name and image type do not matter.
            data.Remove(new Manufacturer(1, "", ""));
            Assert.Null(data.Manufacturer(1));

            CarType ct = new CarType(0, "Kombi", "", "", "", "", "", "", "", "", "");
            ct.SetId(4);
            ct.SetId(4);
            Assert.Equal(4, ct.Id);
            ValdeLiaLib.Image image = new ValdeLiaLib.Image(5, UsageType.car, "golf", ".jpg", null);
            image.SetId(0);
            image.SetId(7);
            Assert.Equal(7, image.Id);
            // The leading dot of ".jpg" is stripped when the image is created.
            Assert.Equal("jpg", image.Extension);
        }

        [Fact]
        public void FarbenRechnenUm()
        {
            // Five numbers create an RGB color and six a CMYK color; the other model is computed:
            // pure red gives C0 M100 Y100 K0, black gives K100.
            ValdeLiaLib.Color rgb = new ValdeLiaLib.Color(1, 1, 255, 0, 0);
            Assert.Equal(new[] { 0, 100, 100, 0 }, new[] { rgb.C, rgb.M, rgb.Y, rgb.K });
            ValdeLiaLib.Color black = new ValdeLiaLib.Color(2, 1, 0, 0, 0);
            Assert.Equal(new[] { 0, 0, 0, 100 }, new[] { black.C, black.M, black.Y, black.K });
            ValdeLiaLib.Color cmyk = new ValdeLiaLib.Color(3, 1, 0, 100, 100, 0);
            Assert.Equal(new[] { 255, 0, 0 }, new[] { cmyk.R, cmyk.G, cmyk.B });
            ValdeLiaLib.Color dark = new ValdeLiaLib.Color(4, 1, 10, 20, 30, 100);
            // With K at 100 every RGB channel is 0 whatever C, M and Y are.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { dark.R, dark.G, dark.B });
            Assert.Equal("Color@1@1@0@255@0@0", rgb.ToText());
            Assert.Equal("Color@3@1@1@0@100@100@0", cmyk.ToText());
            Assert.Equal(ColorType.cmyk, ValdeLiaLib.Color.FromText(cmyk.ToText()).Type);
        }

        [Fact]
        public void RegCodeJeKundeUndKatalog()
        {
            // Codes must be deterministic, lie in 0..9999999, and differ between the three
            // catalogs and between neighbouring customer numbers.
            int pkw = Data.RegCode(12345, ValdeLiaLib.Katalog.pkw);
            int lkw = Data.RegCode(12345, ValdeLiaLib.Katalog.lkw);
            int nutz = Data.RegCode(12345, ValdeLiaLib.Katalog.nutz);
            int next = Data.RegCode(12346, ValdeLiaLib.Katalog.pkw);
            foreach (int code in new[] { pkw, lkw, nutz, next })
                Assert.InRange(code, 0, 9999999);
            Assert.Equal(3, new[] { pkw, lkw, nutz }.Distinct().Count());
            Assert.NotEqual(pkw, next);
            Assert.Equal(pkw, Data.RegCode(12345, ValdeLiaLib.Katalog.pkw));
        }

        [Fact]
        public void GepackteBilder()
        {
            byte[] picture;
            // A real 3x2 PNG is built so that Drawable has something it can decode.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                picture = ms.ToArray();
            }
            byte[] other = { 1, 2, 3, 4, 5 };
            String path = Path.GetTempFileName();
            ImgStreamIndex idx = new ImgStreamIndex();
            using (FileStream file = File.Create(path))
            {
                file.Write(new byte[] { 9, 9, 9 }, 0, 3);
                foreach (var entry in new[] { Tuple.Create(7, picture), Tuple.Create(8, other) })
                {
                    long pos = file.Position;
                    // leaveOpen keeps the file open across entries, and disposing gz flushes it so
                    // Position then gives the end of the compressed block.
                    using (GZipStream gz = new GZipStream(file, CompressionMode.Compress, true))
                        gz.Write(entry.Item2, 0, entry.Item2.Length);
                    // The recorded length is the compressed size, not the size of the raw bytes.
                    idx.Set(entry.Item1, pos, (int)(file.Position - pos));
                }
            }
            ImgStreamIndex read = new ImgStreamIndex(idx.ToText());
            Assert.Contains("ImgIdx@7@3@" + idx.Len(7), read.ToText());
            ImageStreamReader reader = new ImageStreamReader(path, read);
            Assert.Equal(other, reader.getImage(8));
            // An id missing from the index yields an empty array, not null.
            Assert.Empty(reader.getImage(99));
            ValdeLiaLib.Image image = new ValdeLiaLib.Image(7, UsageType.car, "golf", "png", reader.getImage(7));
            Assert.Equal(picture, image.Raw);
            Assert.Equal(3, image.Drawable().Width);
            File.Delete(path);
        }

        [Fact]
        public void DateinamenNormalisieren()
        {
            String name = "a/b\\c:d*e?f\"g<h>i|j";
            // The name is changed in place through ref; each of / \ : * ? " < > | becomes an
            // underscore.
            Data.normalizeFileName(ref name);
            Assert.Equal("a_b_c_d_e_f_g_h_i_j", name);
        }

        [Fact]
        public void FehlerfaelleWerfen()
        {
            // Each FromText rejects a line of another kind with ArgumentException, while a line of
            // the right kind with too few fields throws IndexOutOfRangeException.
            Assert.Throws<ArgumentException>(() => Car.FromText("Color@1@1@0@255@0@0"));
            Assert.Throws<ArgumentException>(() => CarType.FromText("Car@1"));
            Assert.Throws<ArgumentException>(() => ValdeLiaLib.Color.FromText("Image@1@1@a@b"));
            Assert.Throws<ArgumentException>(() => ValdeLiaLib.Image.FromText("Manufacturer@1@a@b"));
            Assert.Throws<ArgumentException>(() => Manufacturer.FromText("CarType@1"));
            Assert.Throws<IndexOutOfRangeException>(() => Car.FromText("Car@1@pkw@1@golf"));
            Assert.Throws<IndexOutOfRangeException>(() => CarType.FromText("CarType@1@Kombi@es@fr@en@it@nl@dk@nr@tr"));
            // Bytes that are not an image, or no bytes at all, make Drawable return null.
            Assert.Null(new ValdeLiaLib.Image(1, UsageType.car, "x", "png", new byte[] { 1, 2, 3 }).Drawable());
            Assert.Null(new ValdeLiaLib.Image(1, UsageType.car, "x", "png", null).Drawable());
            Assert.Throws<InvalidOperationException>(() => new Car(3, "", 1, "", "", 1, "", "", "", "", "", 0, 0, 0, "").SetId(4));
            Assert.Throws<InvalidOperationException>(() => new ValdeLiaLib.Image(3, UsageType.car, "", "", null).SetId(4));
        }
    }
}
