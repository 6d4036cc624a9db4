namespace UIWidgetsSamples {
	using System.Collections.Generic;
	using UnityEngine;
	using UIWidgets;

	/// <summary>
	/// KeyValue autocomplete.
	/// </summary>
	public class KeyValueAutocomplete : AutocompleteCustom<KeyValuePair<string, string>, KeyValueListViewItem, KeyValueListView>
	{
		/// <summary>
		/// Check that value starts with query, used in AutocompleteMode.Startswith.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>true if starts with query; otherwise false.</returns>
		public override bool Startswith(KeyValuePair<string, string> value)
		{
			// Key and Value are joined with ';', e.g. "AT;Austria", so a query can match the key
			// or the name.
			var str = value.Key + ';' + value.Value;
			if (CaseSensitive)
			{
				return str.StartsWith(Query);
			}

			// Without case sensitivity both sides are lowercased, so "at;a" matches "AT;Austria".
			return str.ToLower().StartsWith(Query.ToLower());
		}

		/// <summary>
		/// Check that value contains query, used in AutocompleteMode.Contains.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>true if contains query; otherwise false.</returns>
		public override bool Contains(KeyValuePair<string, string> value)
		{
			var str = value.Key + ';' + value.Value;
			if (CaseSensitive)
			{
				return str.Contains(Query);
			}

			return str.ToLower().Contains(Query.ToLower());
		}

		/// <summary>
		/// Returns string value for the specified object.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>String value.</returns>
		protected override string GetStringValue(KeyValuePair<string, string> value)
		{
			// Same joined form as the one used for matching.
			return value.Key + ';' + value.Value;
		}
	}
}
