// Replacement of UIWidgets' autocompletes (not its maker's code): typing fills TargetListView with the matching DataSource items; Select(i) picks a shown one.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UIWidgets
{
    public enum AutocompleteFilter { Startswith, Contains }

    public abstract class AutocompleteCustom<TValue, TItemView, TListView> : MonoBehaviour
        where TItemView : ListViewItem
        where TListView : ListViewCustom<TItemView, TValue>
    {
        public InputField InputField;
        public TListView TargetListView;
        public bool CaseSensitive;
        public AutocompleteFilter Filter = AutocompleteFilter.Startswith;
        public string Query = string.Empty;
        public UnityEvent<TValue> OnOptionSelectedItem = new UnityEvent<TValue>();
        ObservableList<TValue> dataSource;

        public ObservableList<TValue> DataSource
        {
            get { return dataSource ?? (dataSource = new ObservableList<TValue>()); }
            set { dataSource = value; }
        }

        protected virtual void Start()
        {
            InputField.onValueChanged.AddListener(ApplyFilter);
        }

        // Shows the DataSource items matching the typed text (none for empty text).
        protected virtual void ApplyFilter(string text)
        {
            Query = text ?? string.Empty;
            var list = TargetListView.DataSource;
            list.BeginUpdate();
            list.Clear();
            if (Query.Length > 0)
            {
                foreach (var value in DataSource)
                {
                    if (Filter == AutocompleteFilter.Startswith ? Startswith(value) : Contains(value))
                    {
                        list.Add(value);
                    }
                }
            }
            list.EndUpdate();
        }

        // As a click on the shown option at index: fills the input and raises OnOptionSelectedItem.
        public void Select(int index)
        {
            var value = TargetListView.DataSource[index];
            InputField.text = GetStringValue(value);
            OnOptionSelectedItem.Invoke(value);
        }

        StringComparison Comparison { get { return CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; } }

        public virtual bool Startswith(TValue value) { return GetStringValue(value).StartsWith(Query, Comparison); }
        public virtual bool Contains(TValue value) { return GetStringValue(value).IndexOf(Query, Comparison) >= 0; }
        protected abstract string GetStringValue(TValue value);
    }

    public class Autocomplete : AutocompleteCustom<string, ListViewStringItem, ListView>
    {
        protected override string GetStringValue(string value) { return value; }
    }

    public class AutocompleteIcons : AutocompleteCustom<ListViewIconsItemDescription, ListViewIconsItem, ListViewIcons>
    {
        protected override string GetStringValue(ListViewIconsItemDescription value) { return value.Name; }
    }
}
