// Stand-in for the FlatRedBall engine (see README): lists of positioned objects. A two-way list is
// remembered by each object it holds, so removing the object from the engine takes it out of the list.
using System;
using System.Collections.Generic;

namespace FlatRedBall.Math
{
    public interface IAttachableRemovable
    {
        void RemoveGuaranteedContain(object item);
    }

    public class AttachableList<T> : List<T>, IAttachableRemovable where T : class
    {
        public string Name { get; set; }
        protected bool mTwoWay = true;

        public AttachableList() { }

        static List<IAttachableRemovable> ListsOf(T item) =>
            (item as PositionedObject)?.ListsBelongingTo ?? (item as IHasListsBelongingTo)?.ListsBelongingTo;

        public new void Add(T item)
        {
            base.Add(item);
            if (mTwoWay) { var lists = ListsOf(item); if (lists != null && !lists.Contains(this)) lists.Add(this); }
        }

        public void AddOneWay(T item) => base.Add(item);

        public new bool Remove(T item)
        {
            bool removed = base.Remove(item);
            if (removed && !base.Contains(item)) ListsOf(item)?.Remove(this);
            return removed;
        }

        public void RemoveOneWay(T item) => base.Remove(item);

        public new void RemoveAt(int index) => Remove(this[index]);

        public new void Clear()
        {
            foreach (var item in ToArray()) ListsOf(item)?.Remove(this);
            base.Clear();
        }

        public void MakeOneWay()
        {
            mTwoWay = false;
            foreach (var item in this) ListsOf(item)?.Remove(this);
        }

        public void MakeTwoWay()
        {
            mTwoWay = true;
            foreach (var item in this) { var lists = ListsOf(item); if (lists != null && !lists.Contains(this)) lists.Add(this); }
        }

        public T Last => Count == 0 ? null : this[Count - 1];

        public T FindByName(string name) => Find(i => (i as INameable)?.Name == name);

        void IAttachableRemovable.RemoveGuaranteedContain(object item)
        {
            if (item is T t) base.Remove(t);
        }
    }

    /// <summary>Objects that are no PositionedObject but are still removed from two-way lists.</summary>
    public interface IHasListsBelongingTo
    {
        List<IAttachableRemovable> ListsBelongingTo { get; }
    }

    public class PositionedObjectList<T> : AttachableList<T> where T : class
    {
        public PositionedObjectList() { }
    }
}
