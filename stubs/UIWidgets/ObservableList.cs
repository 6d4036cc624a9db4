// Replacement of UIWidgets' ObservableList (not its maker's code): a list that raises OnChange on each change, once per BeginUpdate/EndUpdate batch.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UIWidgets
{
    public class ObservableList<T> : Collection<T>
    {
        int updating;
        bool changed;

        public event Action OnChange;

        public ObservableList() { }
        public ObservableList(IEnumerable<T> items) : base(new List<T>(items)) { }

        public T Find(Predicate<T> match)
        {
            foreach (var x in this)
            {
                if (match(x))
                {
                    return x;
                }
            }
            return default(T);
        }

        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            if (--updating == 0 && changed)
            {
                Changed();
            }
        }

        void Changed()
        {
            changed = updating > 0;
            if (!changed && OnChange != null)
            {
                OnChange();
            }
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public static class ObservableListExtensions
    {
        public static ObservableList<T> ToObservableList<T>(this IEnumerable<T> items) { return new ObservableList<T>(items); }
    }
}
