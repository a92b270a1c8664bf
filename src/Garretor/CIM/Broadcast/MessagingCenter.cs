/*
 * Lets code in the process subscribe callbacks under a message name and run all of them by sending
 * that name. One lock guards the shared subscriber table.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Garretor.CIM.Broadcast
{
    /// <summary>
    /// 进程内消息广播
    /// </summary>
    public static class MessagingCenter
    {
        /// <summary>
        /// Maps each message name to its callbacks in the order they subscribed; nothing here
        /// removes an entry, so a callback that subscribes twice runs twice.
        /// </summary>
        private static readonly Dictionary<string, List<Action>> _subscribers = new Dictionary<string, List<Action>>();

        public static void Subscribe(string message, Action callback)
        {
            lock (_subscribers)
            {
                if (!_subscribers.TryGetValue(message, out var callbacks))
                {
                    _subscribers[message] = callbacks = new List<Action>();
                }
                callbacks.Add(callback);
            }
        }

        /// <summary>
        /// Runs every subscriber of the message on the calling thread; one that fails does not stop
        /// the others.
        /// </summary>
        public static void Send(string message)
        {
            Action[] callbacks;
            lock (_subscribers)
            {
                // A message that no one has subscribed to does nothing.
                if (!_subscribers.TryGetValue(message, out var list))
                {
                    return;
                }
                // The callbacks are copied under the lock so they run outside it, which means a
                // callback that subscribes during the send neither changes this run nor breaks the
                // loop.
                callbacks = list.ToArray();
            }
            foreach (var callback in callbacks)
            {
                try
                {
                    callback();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
        }
    }
}
