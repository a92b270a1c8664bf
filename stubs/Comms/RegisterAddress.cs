// Stand-in for the maker's Garretor.Comms library: a register address with its bit position.
namespace Garretor.Comms
{
    public class RegisterAddress
    {
        public int Address { get; set; }

        public int BitLocation { get; set; }
    }
}
