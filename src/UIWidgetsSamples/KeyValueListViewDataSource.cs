/*
 * When the component starts, fills the KeyValueListView on the same object with six pairs of
 * country code and country name.
 */
namespace UIWidgetsSamples
{
	using UnityEngine;
	using UIWidgets;
	using System.Collections.Generic;

	/// <summary>
	/// KeyValue ListView data source.
	/// </summary>
	[RequireComponent(typeof(KeyValueListView))]
	public class KeyValueListViewDataSource : MonoBehaviour
	{
		/// <summary>
		/// Init.
		/// </summary>
		protected virtual void Start()
		{
			var items = GetComponent<KeyValueListView>().DataSource;

			// The adds sit between BeginUpdate and EndUpdate, which brackets them as one batch for
			// the observable list.
			items.BeginUpdate();
			// The key holds the code, while KeyValueListViewItem displays only the value, so the
			// list shows names.
			items.Add(new KeyValuePair<string, string>("AT", "Austria"));
			items.Add(new KeyValuePair<string, string>("CN", "China"));
			items.Add(new KeyValuePair<string, string>("KR", "Korea"));
			items.Add(new KeyValuePair<string, string>("JP", "Japan"));
			items.Add(new KeyValuePair<string, string>("DE", "Germany"));
			items.Add(new KeyValuePair<string, string>("FI", "Finland"));
			items.EndUpdate();
		}
	}
}
