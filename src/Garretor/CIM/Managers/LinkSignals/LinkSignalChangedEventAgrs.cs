/*
 * Reports one changed link signal: which bit of the scheme changed, and its new state.
 */
namespace Garretor.CIM.Managers.LinkSignals
{
    /// <summary>
    /// 联机信号变化事件参数
    /// </summary>
    public class LinkSignalChangedEventAgrs<TSignalBitScheme> : EventArgs
    {
        public TSignalBitScheme LinkSignalBitScheme { get; set; }

        public bool NewSignal { get; set; }
    }
}
