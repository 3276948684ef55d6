using System;
using ElveRel.Enums;

namespace ElveRel.Events
{
    /// <summary>
    /// Аргументы события об изменении состояния вычисления хеш-суммы
    /// </summary>
    public class HashCalculatingStateChangedEventArgs : EventArgs
    {
        public HashCalculatingStateChangedEventArgs(HashCalculatingState state)
        {
            State = state;
        }

        public HashCalculatingState State { get; }
    }
}
