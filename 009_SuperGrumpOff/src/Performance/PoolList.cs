using System.Collections.Generic;
using BeaverGame.Performance;

namespace SuperGrumpOff.Performance
{
    /// <summary>
    /// The pool a factory keeps: every pooled object is held once, by Index, and marked Used while it is out.
    /// </summary>
    public class PoolList<T> where T : class, IPoolable
    {
        private readonly List<T> mPooled = new List<T>();

        public void AddToPool(T poolableToAdd)
        {
            poolableToAdd.Index = mPooled.Count;
            poolableToAdd.Used = false;
            mPooled.Add(poolableToAdd);
        }

        /// <summary>Marks the first free object Used and returns it, or null when all are out.</summary>
        public T GetNextAvailable()
        {
            T available = mPooled.Find(item => !item.Used);
            if (available != null)
            {
                available.Used = true;
            }
            return available;
        }

        public void MakeUnused(T poolableToMakeUnused)
        {
            poolableToMakeUnused.Used = false;
        }

        public void Clear()
        {
            mPooled.Clear();
        }
    }
}
