using System;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// The result an editor closes with: a state flag that holds until disposed.
    /// </summary>
    public class SimpleStateHolder : IDisposable
    {
        public SimpleStateHolder(bool state)
        {
            State = state;
        }

        public bool State { get; private set; }

        public void Dispose()
        {
            State = false;
        }
    }
}
