/*
 * Passes each progress report straight to a handler on the reporting thread, with no
 * synchronization-context marshaling as Progress<T> does.
 */
using System;

namespace PrefPanel
{
    public sealed class SynchronousProgress<T> : IProgress<T>
    {
        readonly Action<T> _handler;

        public SynchronousProgress(Action<T> handler)
        {
            _handler = handler ?? throw new ArgumentNullException("handler");
        }

        public void Report(T value) => _handler.Invoke(value);

    }
}
