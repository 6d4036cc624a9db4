// Replacement of UIWidgets' list views (not its maker's code): each item of DataSource is shown by an active copy of DefaultItem under the list.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
    public interface IViewData<T>
    {
        void SetData(T item);
    }

    public class ListViewItem : MonoBehaviour
    {
        public virtual Graphic[] GraphicsForeground { get { return new Graphic[0]; } }
    }

    public class ListViewCustom<TItemView, TValue> : MonoBehaviour where TItemView : ListViewItem
    {
        public TItemView DefaultItem;
        ObservableList<TValue> dataSource;
        List<TItemView> shown = new List<TItemView>();

        public ObservableList<TValue> DataSource
        {
            get
            {
                if (dataSource == null)
                {
                    DataSource = new ObservableList<TValue>();
                }
                return dataSource;
            }
            set
            {
                if (dataSource != null)
                {
                    dataSource.OnChange -= UpdateView;
                }
                dataSource = value;
                dataSource.OnChange += UpdateView;
                UpdateView();
            }
        }

        // Replaces the shown copies by one per item (none without a DefaultItem: the list only holds its data).
        void UpdateView()
        {
            foreach (var view in shown)
            {
                if (view != null)
                {
                    Destroy(view.gameObject);
                }
            }
            shown.Clear();
            if (DefaultItem == null)
            {
                return;
            }
            foreach (var item in dataSource)
            {
                var go = Instantiate(DefaultItem.gameObject);
                go.transform.SetParent(transform, false);
                go.SetActive(true);
                var view = go.GetComponent<TItemView>();
                var data = view as IViewData<TValue>;
                if (data != null)
                {
                    data.SetData(item);
                }
                shown.Add(view);
            }
        }
    }

    public class ListViewStringItem : ListViewItem, IViewData<string>
    {
        public Text Text;

        public void SetData(string item) { Text.text = item; }
    }

    public class ListView : ListViewCustom<ListViewStringItem, string> { }

    [Serializable]
    public class ListViewIconsItemDescription
    {
        public string Name;
        public Sprite Icon;
        public int Value;
    }

    public class ListViewIconsItem : ListViewItem { }

    public class ListViewIcons : ListViewCustom<ListViewIconsItem, ListViewIconsItemDescription> { }
}
