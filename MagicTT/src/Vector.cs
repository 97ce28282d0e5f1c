using System;
using System.Globalization;

namespace MagicTT
{
    /// <summary>
    /// A stride or position in table cells, written as "x,y" in the "next" and "start" attributes.
    /// </summary>
    struct Vector
    {
        public int X;
        public int Y;

        public Vector(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString()
        {
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the "x,y" form that ToString writes; anything else gives false.
        /// </summary>
        public static bool TryParse(string s, out Vector vector)
        {
            vector = default(Vector);
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            string[] parts = s.Split(',');
            int x, y;
            if (parts.Length != 2
                || !Int32.TryParse(parts[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out x)
                || !Int32.TryParse(parts[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out y))
            {
                return false;
            }
            vector = new Vector(x, y);
            return true;
        }
    }
}
