/*
 * Extends the generic list so that adding an item through Add stores it first and then raises
 * ItemAdded with that item.
 */
using System;
using System.Collections.Generic;

namespace Dalritia.WinForms
{
    public class EventList<T> : List<T>
    {
        public event EventHandler<ItemEventArgs<T>> ItemAdded;
        /// <summary>
        /// This hides List.Add rather than overriding it, so only calls made through an
        /// EventList&lt;T&gt; reference raise the event.
        /// </summary>
        public new void Add(T item)
        {
            base.Add(item);
            OnItemAdded(item);
        }

        private void OnItemAdded(T item)
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, new ItemEventArgs<T>(item));
            }
        }
    }

    public class ItemEventArgs<T> : EventArgs
    {
        public T Item {get; private set;}
        public ItemEventArgs(T item)
		{
            Item = item;
		}
    }
}
