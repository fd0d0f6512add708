// Stand-in for the FlatRedBall engine (see README): a history of entries for "going back".
using System.Collections.Generic;

namespace FlatRedBall.Utilities
{
    public class BackStack<T>
    {
        readonly List<T> mItems = new List<T>();

        public int Count => mItems.Count;

        /// <summary>The top entry (default when empty); setting it replaces the top, or adds one.</summary>
        public T Current
        {
            get => mItems.Count == 0 ? default : mItems[mItems.Count - 1];
            set { if (mItems.Count == 0) mItems.Add(value); else mItems[mItems.Count - 1] = value; }
        }

        public void MoveTo(T item) => MoveTo(item, BackStackBehavior.Move);

        /// <summary>Move adds the entry, Ignore leaves the stack as it is, ReplaceTopWithNewEntry replaces the top.</summary>
        public void MoveTo(T item, BackStackBehavior behavior)
        {
            if (behavior == BackStackBehavior.Ignore) return;
            if (behavior == BackStackBehavior.ReplaceTopWithNewEntry && mItems.Count > 0) mItems.RemoveAt(mItems.Count - 1);
            mItems.Add(item);
        }

        /// <summary>Takes the top entry off and returns it (default when empty).</summary>
        public T Back()
        {
            if (mItems.Count == 0) return default;
            T top = mItems[mItems.Count - 1];
            mItems.RemoveAt(mItems.Count - 1);
            return top;
        }
    }
}
