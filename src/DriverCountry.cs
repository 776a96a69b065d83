/*
 * Holds one driver nationality's index, code and name.
 */
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    // Representa un país (nacionalidad del piloto).
    public class DriverCountry
    {
        public int Index { get; }
        public string Code { get; }
        public string Name { get; }
        /// <summary>
        /// This value is not stored: every read calls DriverCountries.FlagFor with Code.
        /// </summary>
        public ImageSource Flag => DriverCountries.FlagFor(Code);

        public DriverCountry(int index, string code, string name)
        {
            Index = index;
            Code = code;
            Name = name;
        }
    }
}
