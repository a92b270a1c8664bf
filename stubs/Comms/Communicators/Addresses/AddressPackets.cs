// Stand-in for the maker's Garretor.Comms library: the address packets of a CIM handshake.
namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// An event bit, its acknowledge bit and the data the event carries.
    /// </summary>
    public class ActionAddressPacket<T>
    {
        public Address<T> EventBit { get; set; }
        public Address<T> EventAck { get; set; }
        public Address<T> DataInput { get; set; }

        public ActionAddressPacket()
        {
        }

        public ActionAddressPacket(Address<T> eventBit, Address<T> eventAck, Address<T> dataInput)
        {
            EventBit = eventBit;
            EventAck = eventAck;
            DataInput = dataInput;
        }
    }

    /// <summary>
    /// An index word and the data it points at.
    /// </summary>
    public class IndexAddressPacket<T>
    {
        public Address<T> Index { get; set; }
        public Address<T> DataInput { get; set; }

        public IndexAddressPacket()
        {
        }

        public IndexAddressPacket(Address<T> index, Address<T> dataInput)
        {
            Index = index;
            DataInput = dataInput;
        }
    }

    /// <summary>
    /// A request with its data and the data returned with the acknowledge.
    /// </summary>
    public class FunctionAddressPacket<T>
    {
        public Address<T> EventBit { get; set; }
        public Address<T> EventAck { get; set; }
        public Address<T> DataInput { get; set; }
        public Address<T> DataReturn { get; set; }

        public FunctionAddressPacket()
        {
        }

        public FunctionAddressPacket(Address<T> eventBit, Address<T> eventAck, Address<T> dataInput, Address<T> dataReturn)
        {
            EventBit = eventBit;
            EventAck = eventAck;
            DataInput = dataInput;
            DataReturn = dataReturn;
        }
    }

    /// <summary>
    /// Data read or written directly, without a handshake.
    /// </summary>
    public class DirectAddressPacket<T>
    {
        public Address<T> DataInput { get; set; }

        public DirectAddressPacket()
        {
        }

        public DirectAddressPacket(Address<T> dataInput)
        {
            DataInput = dataInput;
        }
    }
}
