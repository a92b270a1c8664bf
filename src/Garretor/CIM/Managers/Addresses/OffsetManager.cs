using System.Collections.Generic;
using System.Linq;
using Garretor.CIM.Extensions;
using Garretor.Comms;

namespace Garretor.CIM.Managers.Addresses
{
    /// <summary>
    /// Turns link addresses into the addresses the local PLC sees: each area has its offset.
    /// </summary>
    public class OffsetManager
    {
        private readonly List<CCLinkAddress> _offsets;

        /// <summary>
        /// offsets holds one CCLinkAddress per area, whose register address is that area's offset.
        /// </summary>
        public OffsetManager(List<object>? offsets)
        {
            _offsets = offsets?.OfType<CCLinkAddress>().ToList() ?? new List<CCLinkAddress>();
        }

        /// <summary>
        /// The link address plus the offset of its area, formatted; an area without an offset adds 0.
        /// </summary>
        public string GetOffsetAddressValue(Address<CCLinkAddress> address, string format)
        {
            var offset = _offsets.FirstOrDefault(o => o.Area == address.Value.Area)?.Address?.Address ?? 0;
            return (address.Value.Address.Address + offset).ToHexString(format);
        }
    }
}
