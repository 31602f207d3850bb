/*
 * Parses "x.y.z" version strings into three integers, with missing parts set to 0, and packs them
 * into one comparable integer. Implicit conversions let strings and VersionConfig be used
 * interchangeably.
 */
namespace Common
{
    public struct VersionConfig
    {
        public int x;
        public int y;
        public int z;

        public VersionConfig(string str)
        {
            // A non-numeric part makes int.Parse throw. "2.5" gives x=2, y=5, z=0.
            var arr = str.Split('.');
            z = arr.Length > 2 ? int.Parse(arr[2]) : 0;
            y = arr.Length > 1 ? int.Parse(arr[1]) : 0;
            x = int.Parse(arr[0]);
        }

        /// <summary>
        /// "1.2.3" gives (1*1000+2)*1000+3 = 1002003. The packing orders versions correctly only
        /// while y and z stay below 1000.
        /// </summary>
        public int ToInt()
        {
            return (x * 1000 + y) * 1000 + z;
        }

        /// <summary>
        /// A zero z is omitted, so "1.2.0" prints as "1.2".
        /// </summary>
        public override string ToString()
        {
            return z == 0 ? $"{x}.{y}" : $"{x}.{y}.{z}";
        }

        public static implicit operator VersionConfig(string str)
        {
            return new VersionConfig(str);
        }

        public static implicit operator string(VersionConfig version)
        {
            return version.ToString();
        }
    }
}
