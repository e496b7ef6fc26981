/*
 * Keeps the in-memory catalog of manufacturers, car types, cars, colors and image records, each in
 * a dictionary keyed by Id, and converts it to and from delimiter-separated text lines. Colors
 * point to cars by car Id, and cars point to manufacturers and car types by Id. Images attach to
 * cars by base name and to manufacturers by display name, so the lookups and the cascading
 * Remove(Car) follow those keys. FromStrings rebuilds a Data from lines like those ToStrings
 * writes. initDemoFlags then derives each manufacturer's Demo flag, which the text form does not
 * carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeLiaLib
{
    public enum ColorType
    {
        rgb = 0,
        cmyk = 1
    }

    public enum Katalog
    {
        pkw = 80,  // ASCII-Codes: P=80 L=76 N=78
        lkw = 76,
        nutz = 78
    }

    public class Data
    {
        private Dictionary<int, Car> _cars = new Dictionary<int, Car>();
        private Dictionary<int, CarType> _carTypes = new Dictionary<int, CarType>();
        private Dictionary<int, Color> _colors = new Dictionary<int, Color>();
        private Dictionary<int, Image> _images = new Dictionary<int, Image>();
        private Dictionary<int, Manufacturer> _manufacturers = new Dictionary<int, Manufacturer>();
        private List<String> _ausgaben = new List<String>();
        /// <summary>
        /// Separates fields in every ToText and FromText of the record classes and of
        /// ImgStreamIndex. A text value that contains this character would split into extra fields
        /// on reading.
        /// </summary>
        public const String DELIMITER = "@";

        /// <summary>
        /// Takes the logarithm of kdnr plus 17 times the catalog value, with the catalog value as
        /// the base. It multiplies this by the fixed factor, keeps only the fractional part and
        /// scales it to an integer from 0 to 9999999. The result depends only on the two arguments.
        /// </summary>
        public static int RegCode(int kdnr, Katalog kat)
        {
            double re = 12723459 * Math.Log((kdnr + (int)kat * 17), (int)kat);
            re = re - Math.Floor(re);
            return (int)(re * 10000000);
        }

        /// <summary>
        /// Each Set stores the record under its current Id and replaces any record with the same
        /// Id. Records that still have Id 0 all share one slot.
        /// </summary>
        public void Set(Car car)
        {
            _cars[car.Id] = car;
        }

        public void Set(CarType carType)
        {
            _carTypes[carType.Id] = carType;
        }

        public void Set(Color color)
        {
            _colors[color.Id] = color;
        }

        public void Set(ValdeLiaLib.Image image)
        {
            _images[image.Id] = image;
        }

        public void Set(Manufacturer manufacturer)
        {
            _manufacturers[manufacturer.Id] = manufacturer;
        }

        /// <summary>
        /// Removes the car together with its colors and with its car and massblatt images, which
        /// are matched by base name; its preview image stays. Images(car) is a lazy query over
        /// _images, so it is copied with ToList first, because enumerating it while removing would
        /// throw. Colors(car) already returns a list.
        /// </summary>
        public void Remove(Car car)
        {
            _cars.Remove(car.Id);
            foreach (Color color in Colors(car))
            {
                _colors.Remove(color.Id);
            }
            foreach (Image image in Images(car).ToList())
            {
                _images.Remove(image.Id);
            }
        }

        public void Remove(CarType carType)
        {
            _carTypes.Remove(carType.Id);
        }

        public void Remove(Color color)
        {
            _colors.Remove(color.Id);
        }

        public void Remove(ValdeLiaLib.Image image)
        {
            _images.Remove(image.Id);
        }

        public void Remove(Manufacturer manufacturer)
        {
            _manufacturers.Remove(manufacturer.Id);
        }

        /// <summary>
        /// The lookups by id return null for an unknown id instead of throwing.
        /// </summary>
        public Car Car(int id)
        {
            if(_cars.ContainsKey(id))
                return _cars[id];
            return null;
        }

        /// <summary>
        /// Returns the first car whose BaseName equals basename exactly, or null. If several cars
        /// share a base name, dictionary order decides which one is returned.
        /// </summary>
        public Car Car(string basename)
        {
            return _cars.Values.FirstOrDefault<Car>(car => car.BaseName.Equals(basename));
        }

        public Color Color(int id)
        {
            if (_colors.ContainsKey(id))
                return _colors[id];
            return null;
        }

        public CarType CarType(int id)
        {
            if (_carTypes.ContainsKey(id))
                return _carTypes[id];
            return null;
        }

        public ValdeLiaLib.Image Image(int id)
        {
            if (_images.ContainsKey(id))
                return _images[id];
            return null;
        }

        public Manufacturer Manufacturer(int id)
        {
            if (_manufacturers.ContainsKey(id))
                return _manufacturers[id];
            return null;
        }

        public IEnumerable<Manufacturer> Manufacturers()
        {
            List<Manufacturer> manufacturers = _manufacturers.Values.ToList<Manufacturer>();
            // Sorted by DisplayName using the default culture-sensitive string comparison.
            Comparison<Manufacturer> comparison = (manufacturer1, manufacturer2) => manufacturer1.DisplayName.CompareTo(manufacturer2.DisplayName);
            manufacturers.Sort(comparison);
            return manufacturers;
        }

        public IEnumerable<Car> Cars(Manufacturer manufacturer)
        {
            List<Car> cars = _cars.Values.Where<Car>(car => car.Manufacturer == manufacturer.Id).ToList<Car>();
            // Cars are sorted by DisplayName and BaseName joined into one string, so the base name
            // orders cars that have equal display names.
            Comparison<Car> comparison = (car1, car2) => (car1.DisplayName + car1.BaseName).CompareTo(car2.DisplayName + car2.BaseName);
            cars.Sort(comparison);
            return cars;
        }

        public IEnumerable<Car> Cars (CarType carType)
        {
            // Unsorted and lazy: the filter runs again each time the result is enumerated.
            return _cars.Values.Where<Car>(car => car.CarType == carType.Id);
        }

        public IEnumerable<Color> Colors(Car car)
        {
            List<Color> colors = _colors.Values.Where<Color>(color => color.Car == car.Id).ToList<Color>();
            Comparison<Color> comparison = (color1, color2) => color1.Id.CompareTo(color2.Id);
            colors.Sort(comparison);
            return colors;
        }

        public IEnumerable<CarType> CarTypes()
        {
            List<CarType> carTypes = _carTypes.Values.ToList<CarType>();
            Comparison<CarType> comparison = (carType1, carType2) => carType1.De.CompareTo(carType2.De);
            carTypes.Sort(comparison);
            return carTypes;
        }

        public CarType CarType(string de)
        {
            return _carTypes.Values.FirstOrDefault<CarType>(carType => carType.De.Equals(de));
        }

        public CarType CarType(Car car)
        {
            if (car == null)
                return null;
            return CarType(car.CarType);
        }

        public int ImageCount()
        {
            return _images.Count;
        }

        public IEnumerable<ValdeLiaLib.Image> Images(Car car)
        {
            return _images.Values.Where<ValdeLiaLib.Image>(image => image.Basisname.Equals(car.BaseName) && (image.Usage == UsageType.car || image.Usage == UsageType.massblatt));
        }

        public IEnumerable<ValdeLiaLib.Image> Images()
        {
            return _images.Values.ToArray<ValdeLiaLib.Image>();
        }

        public bool isDemo()
        {
            // Counts the images with usage massblatt; fewer than 20 counts as demo data.
            return _images.Values.Where<ValdeLiaLib.Image>(image => (image.Usage == UsageType.massblatt)).Count<ValdeLiaLib.Image>()<20;
        }

        public ValdeLiaLib.Image Image(Car car)
        {
            return _images.Values.FirstOrDefault<ValdeLiaLib.Image>(image => image.Basisname.Equals(car.BaseName) && image.Usage == UsageType.preview);
        }

        public ValdeLiaLib.Image Image(Manufacturer manufacturer)
        {
            // Matches a manufacturer logo by exact display name and by extension, and ignores case
            // only for the extension.
            return _images.Values.FirstOrDefault<ValdeLiaLib.Image>(image => image.Basisname.Equals(manufacturer.DisplayName) && image.Extension.ToLower().Equals(manufacturer.ImageType.ToLower()) && image.Usage == UsageType.manufacturer);
        }

        public ValdeLiaLib.Image Image(String basename, String extension, UsageType usage)
        {
            return _images.Values.FirstOrDefault<ValdeLiaLib.Image>(image => image.Basisname.Equals(basename) && (image.Extension.ToLower().Equals(extension.ToLower()) && image.Usage == usage));
        }

        public static Data FromStrings(String[] strings)
        {
            Data data = new Data();
            foreach (String s in strings)
            {
                // The checks go by prefix, so their order matters: a CarType line also starts with
                // Car and must be caught before the Car check. Lines with none of these prefixes,
                // such as ImgIdx lines, are skipped. A later line with an Id already used replaces
                // the earlier record.
                if (s.StartsWith("Manufacturer"))
                {
                    data.Set(ValdeLiaLib.Manufacturer.FromText(s));
                    continue;
                }
                if (s.StartsWith("CarType"))
                {
                    data.Set(ValdeLiaLib.CarType.FromText(s));
                    continue;
                }
                if (s.StartsWith("Color"))
                {
                    data.Set(ValdeLiaLib.Color.FromText(s));
                    continue;
                }
                if (s.StartsWith("Image"))
                {
                    data.Set(ValdeLiaLib.Image.FromText(s));
                    continue;
                }
                if (s.StartsWith("Car"))
                {
                    data.Set(ValdeLiaLib.Car.FromText(s));
                    continue;
                }
            }
            return data;
        }
        /// <summary>
        /// Writes cars, car types, manufacturers, colors and then images. With onlyDemo, only the
        /// image lines are filtered, and all other records are written in full.
        /// </summary>
        public String[] ToStrings(bool onlyDemo = false)
        { List<String> strings = new List<String>();
            foreach (ValdeLiaLib.Car car in _cars.Values)
            {
                strings.Add(car.ToText());
            }
            foreach (ValdeLiaLib.CarType carType in _carTypes.Values)
            {
                strings.Add(carType.ToText());
            }
            foreach (ValdeLiaLib.Manufacturer manufacturer in _manufacturers.Values)
            {
                strings.Add(manufacturer.ToText());
            }
            foreach (ValdeLiaLib.Color color in _colors.Values)
            {
                strings.Add(color.ToText());
            }
            foreach (ValdeLiaLib.Image image in _images.Values)
            {
                if (onlyDemo){  //nur Demo-Daten uebernehmen
                    // && binds tighter than ||. A car or massblatt image is kept only when a car
                    // with its base name exists and has Demo 1. Manufacturer and preview images
                    // are always kept, and updateinfo images are dropped.
                    if( (image.Usage == UsageType.car || image.Usage == UsageType.massblatt) 
                        && ( Car(image.Basisname)!=null && Car(image.Basisname).Demo==1 ) || 
                        (image.Usage == UsageType.manufacturer || image.Usage == UsageType.preview)
                        ){
                            strings.Add(image.ToText());
                    }
                }else{
                    strings.Add(image.ToText());
                }
            }
            return strings.ToArray();
        }

        /// <summary>
        /// Replaces each listed character in the caller's string with an underscore; for example,
        /// a/b:c becomes a_b_c.
        /// </summary>
        public static void normalizeFileName(ref String filename)
        {
            char[] invalidFileChars = { '/', '\\', ':', ':', '*', '?', '"', '<', '>', '|' };
            foreach (char c in invalidFileChars)
            {
                filename = filename.Replace(c, '_');
            }
        }

        /// <summary>
        /// Clears each manufacturer's Demo flag and sets it again when any of its cars has Demo 1.
        /// Run it after loading, since Manufacturer.ToText does not write Demo.
        /// </summary>
        public void initDemoFlags()
        {
            foreach (Manufacturer man in Manufacturers()){
                man.Demo = false;
                foreach (Car car in Cars(man)){
                    if (car.Demo == 1){
                        man.Demo=true;
                    }
                }
            }
        }
    }


}
