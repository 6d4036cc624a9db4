namespace UIWidgetsSamples {
	using System.Collections.Generic;
	using UnityEngine;
	using UIWidgets;

	/// <summary>
	/// KeyValue combobox.
	/// </summary>
	public class KeyValueCombobox : ComboboxCustom<KeyValueListView, KeyValueListViewItem, KeyValuePair<string, string>>
	{
	}
}
