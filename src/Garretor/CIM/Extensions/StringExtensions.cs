namespace Garretor.CIM.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Reads hexadecimal text, e.g. "001A" gives 26; text that is not hexadecimal throws
        /// FormatException.
        /// </summary>
        public static int ToInt32(this string value)
        {
            return Convert.ToInt32(value.Trim(), 16);
        }
    }
}
