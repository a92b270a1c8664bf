/*
 * Link role; the Chinese names are aliases with the same values as DownStream (0) and UpStream
 * (1).
 */
namespace Garretor.CIM.Entities.LinkSignals.Enums
{
    /// <summary>
    /// 联机身份
    /// </summary>
    public enum LinkSignalType
    {
        DownStream,
        UpStream,
        下游 = DownStream,
        上游 = UpStream
    }
}
