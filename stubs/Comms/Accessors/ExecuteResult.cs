// Stand-in for the maker's Garretor.Comms library: the result of an accessor call.
namespace Garretor.Comms.Accessors
{
    public class ExecuteResult<T>
    {
        public T Result { get; set; }
    }
}
