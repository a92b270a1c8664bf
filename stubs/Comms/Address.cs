// Stand-in for the maker's Garretor.Comms library: an address of a communicator.
namespace Garretor.Comms
{
    public class Address<T>
    {
        public T Value { get; set; }

        public static implicit operator T(Address<T> address) => address.Value;
    }
}
