/*
 * A List that drops an item already found by Contains, so Add and AddRange keep each value once
 * when called through this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cmd
{
    public class UniqueCollection<T> : List<T>
    {
        public UniqueCollection() : base()
        { }

        internal new void Add(T item)
        {
            if (this.Contains(item))
                return;

            base.Add(item);
        }

        internal void AddRange(IEnumerable<T> collection)
        {
            foreach (T item in collection)
                Add(item);
        }
    }
}
