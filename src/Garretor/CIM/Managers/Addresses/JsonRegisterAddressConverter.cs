using System.Text.Json;
using System.Text.Json.Serialization;
using Garretor.CIM.Extensions;
using Garretor.Comms;

namespace Garretor.CIM.Managers.Addresses
{
    /// <summary>
    /// Writes a RegisterAddress as hexadecimal text in the given format, e.g. "001A", with the bit
    /// location after a dot when it is not 0, e.g. "001A.F".
    /// </summary>
    public class JsonRegisterAddressConverter : JsonConverter<RegisterAddress>
    {
        private readonly string _format;

        public JsonRegisterAddressConverter(string format)
        {
            _format = format;
        }

        public override RegisterAddress Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var parts = reader.GetString().Split('.');
            return new RegisterAddress
            {
                Address = parts[0].ToInt32(),
                BitLocation = parts.Length > 1 ? parts[1].ToInt32() : 0
            };
        }

        public override void Write(Utf8JsonWriter writer, RegisterAddress value, JsonSerializerOptions options)
        {
            var text = value.Address.ToHexString(_format);
            writer.WriteStringValue(value.BitLocation == 0 ? text : $"{text}.{value.BitLocation:X}");
        }
    }
}
