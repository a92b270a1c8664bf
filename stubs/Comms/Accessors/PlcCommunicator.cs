// Plain stand-in for the PLC (a device): a communicator over an in-memory table of what each
// CC-Link address holds. The host writes into it with Write; the block monitor reads with GetData.
using System.Collections.Generic;

namespace Garretor.Comms.Accessors
{
    public class PlcCommunicator
    {
        private readonly Dictionary<(CCLinkArea, int, int), object> _memory = new Dictionary<(CCLinkArea, int, int), object>();

        /// <summary>
        /// Puts a value at the address: a bit's state, a word, or a whole block.
        /// </summary>
        public void Write(CCLinkAddress address, object value)
        {
            lock (_memory)
            {
                _memory[Key(address)] = value;
            }
        }

        /// <summary>
        /// Result is the block of type T held at the address, or a new T when none is; trigger.Result
        /// is the raw value held there (false or 0 when nothing is).
        /// </summary>
        public BlockExecuteResult<T> GetData<T>(CCLinkAddress address) where T : new()
        {
            object value;
            lock (_memory)
            {
                if (!_memory.TryGetValue(Key(address), out value))
                {
                    value = address.Area == CCLinkArea.B ? (object)false : 0;
                }
            }
            return new BlockExecuteResult<T>
            {
                Result = value is T block ? block : new T(),
                trigger = new ExecuteResult<object> { Result = value }
            };
        }

        private static (CCLinkArea, int, int) Key(CCLinkAddress address) =>
            (address.Area, address.Address.Address, address.Address.BitLocation);
    }

    /// <summary>
    /// A block read: the block, and the raw value at its address.
    /// </summary>
    public class BlockExecuteResult<T> : ExecuteResult<T>
    {
        public ExecuteResult<object> trigger { get; set; }
    }
}
