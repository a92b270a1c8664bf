// Stand-in for the maker's Garretor.Comms library: a CC-Link device address.
namespace Garretor.Comms
{
    /// <summary>
    /// CC-Link link device areas: B link relays (bits), W link registers (words).
    /// </summary>
    public enum CCLinkArea
    {
        B,
        W
    }

    public class CCLinkAddress
    {
        public CCLinkArea Area { get; set; }

        public RegisterAddress Address { get; set; }
    }
}
