namespace UIWidgetsSamples
{
	using System.Collections.Generic;
	using UnityEngine;
	using UIWidgets;

	/// <summary>
	/// Tree data for the samples.
	/// </summary>
	public class TestTreeView
	{
		/// <summary>
		/// Builds one level of nodes per count, e.g. { 5, 5, 2 } gives 5 nodes with 5 children
		/// each with 2 children, named from the prefix and their path ("Node 1 - 2").
		/// </summary>
		public static ObservableList<TreeNode<TreeViewItem>> GenerateTreeNodes(List<int> items, string nameStartsWith, bool isExpanded, Sprite icon)
		{
			var nodes = new ObservableList<TreeNode<TreeViewItem>>();
			if (items.Count == 0)
			{
				return nodes;
			}

			for (int i = 1; i <= items[0]; i++)
			{
				var name = nameStartsWith + i;
				var children = GenerateTreeNodes(items.GetRange(1, items.Count - 1), name + " - ", isExpanded, icon);
				nodes.Add(new TreeNode<TreeViewItem>(new TreeViewItem(name, icon), children, isExpanded));
			}

			return nodes;
		}
	}
}
