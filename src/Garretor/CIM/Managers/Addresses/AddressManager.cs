using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Garretor.CIM.Managers.Addresses
{
    /// <summary>
    /// Reads and writes the CIM addresses file.
    /// </summary>
    public class AddressManager
    {
        private readonly string _path;
        private readonly JsonSerializerOptions _options;
        private readonly Type _cimAddressesType;

        /// <summary>
        /// The loaded addresses, an instance of the addresses type.
        /// </summary>
        public object CimAddresses { get; private set; }

        public AddressManager(string path, JsonSerializerOptions options, Type cimAddressesType)
        {
            _path = path;
            _options = options;
            _cimAddressesType = cimAddressesType;
        }

        /// <summary>
        /// A missing or empty file gives a new instance, so the first save creates the file.
        /// </summary>
        public async Task LoadAsync()
        {
            object cimAddresses = null;
            if (File.Exists(_path) && new FileInfo(_path).Length > 0)
            {
                using (var stream = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    cimAddresses = await JsonSerializer.DeserializeAsync(stream, _cimAddressesType, _options);
                }
            }
            CimAddresses = cimAddresses ?? Activator.CreateInstance(_cimAddressesType);
        }

        public async Task SaveAsync()
        {
            using (var stream = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                await JsonSerializer.SerializeAsync(stream, CimAddresses, _cimAddressesType, _options);
            }
        }
    }
}
