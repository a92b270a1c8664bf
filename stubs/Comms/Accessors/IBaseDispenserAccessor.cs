// Stand-in for the maker's Garretor.Comms library: the dispenser accessor that reports the
// machine's operation mode.
namespace Garretor.Comms.Accessors
{
    public interface IBaseDispenserAccessor
    {
        /// <summary>
        /// true in automatic mode, false in manual mode.
        /// </summary>
        bool GetOperationMode();
    }
}
