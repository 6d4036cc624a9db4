namespace UIWidgetsSamples {
	using System.Collections.Generic;
	using UnityEngine;
	using UIWidgets;

	/// <summary>
	/// KeyValue ListView.
	/// </summary>
	public class KeyValueListView : ListViewCustom<KeyValueListViewItem, KeyValuePair<string, string>>
	{
	}
}
