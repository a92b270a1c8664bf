namespace Garretor.CIM.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// Formats the value as hexadecimal, e.g. 26 with "X4" gives "001A".
        /// </summary>
        public static string ToHexString(this int value, string format)
        {
            return value.ToString(format);
        }
    }
}
