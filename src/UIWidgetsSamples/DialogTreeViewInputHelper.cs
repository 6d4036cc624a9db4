/*
 * Builds a sample tree for the dialog's TreeView the first time Refresh is called and leaves it as
 * is on later calls.
 */
namespace UIWidgetsSamples
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	/// <summary>
	/// Dialog treeview input helper.
	/// </summary>
	public class DialogTreeViewInputHelper : MonoBehaviour
	{
		/// <summary>
		/// TreeView.
		/// </summary>
		[SerializeField]
		public TreeView Folders;

		ObservableList<TreeNode<TreeViewItem>> nodes;

		bool _InitDone = false;

		/// <summary>
		/// Refresh.
		/// </summary>
		public void Refresh()
		{
			if (!_InitDone)
			{
				var counts = new List<int>() { 5, 5, 2 };

				nodes = TestTreeView.GenerateTreeNodes(counts, "Node ", true, null);

				// Init runs before the nodes are assigned to the view.
				Folders.Init();
				Folders.Nodes = nodes;

				// The flag is set only after assignment, so repeated Refresh calls keep the same
				// tree.
				_InitDone = true;
			}
		}
	}
}
