// Replacement of UIWidgets' comboboxes (not its maker's code): a list view and an Editable switch for the InputField on the same object.
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
    public class ComboboxCustom<TListView, TItemView, TValue> : MonoBehaviour
        where TListView : ListViewCustom<TItemView, TValue>
        where TItemView : ListViewItem
    {
        public TListView ListView;
        bool editable = true;

        public bool Editable
        {
            get { return editable; }
            set
            {
                editable = value;
                GetComponent<InputField>().interactable = value;
            }
        }
    }

    public class Combobox : ComboboxCustom<ListView, ListViewStringItem, string> { }
}
