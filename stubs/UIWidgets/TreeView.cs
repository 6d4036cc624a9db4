// Replacement of UIWidgets' tree view (not its maker's code): holds a tree of nodes.
using UnityEngine;

namespace UIWidgets
{
    public class TreeViewItem
    {
        public string Name;
        public Sprite Icon;

        public TreeViewItem(string name, Sprite icon = null)
        {
            Name = name;
            Icon = icon;
        }
    }

    public class TreeNode<TItem>
    {
        public TItem Item;
        public ObservableList<TreeNode<TItem>> Nodes;
        public bool IsExpanded;
        public bool IsVisible;

        public TreeNode(TItem item, ObservableList<TreeNode<TItem>> nodes = null, bool isExpanded = false, bool isVisible = true)
        {
            Item = item;
            Nodes = nodes;
            IsExpanded = isExpanded;
            IsVisible = isVisible;
        }
    }

    public class TreeView : MonoBehaviour
    {
        public ObservableList<TreeNode<TreeViewItem>> Nodes;

        /// <summary>
        /// Only ensures a node list exists and displays nothing; UIWidgets' TreeView builds views
        /// for its nodes.
        /// </summary>
        public void Init()
        {
            if (Nodes == null)
            {
                Nodes = new ObservableList<TreeNode<TreeViewItem>>();
            }
        }
    }
}
