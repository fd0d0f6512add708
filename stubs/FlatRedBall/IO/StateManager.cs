// Stand-in for the FlatRedBall engine (see README): the store that keeps a game's state while the
// platform deactivates it. A desktop program is never deactivated, so the events are not raised
// here; the store keeps what is put in it.
using System;
using System.Collections.Generic;

namespace FlatRedBall.IO
{
    public class StateManager
    {
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public static StateManager Current { get; } = new StateManager();

        public event Action Activating;
        public event Action Deactivating;

        public void Initialize() { }

        public object this[string key]
        {
            get => mValues.TryGetValue(key, out var value) ? value : null;
            set => mValues[key] = value;
        }

        public T Get<T>(string key) => mValues.TryGetValue(key, out var value) ? (T)value : default;
    }
}
