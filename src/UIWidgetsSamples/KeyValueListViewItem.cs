namespace UIWidgetsSamples {
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	/// <summary>
	/// KeyValue ListView item.
	/// </summary>
	public class KeyValueListViewItem : ListViewItem, IViewData<KeyValuePair<string, string>>
	{
		/// <summary>
		/// Text.
		/// </summary>
		[SerializeField]
		public Text Text;

		/// <summary>
		/// Foreground graphics.
		/// </summary>
		public override Graphic[] GraphicsForeground
		{
			get
			{
				// Text is the only graphic treated as foreground.
				return new Graphic[] { Text };
			}
		}

		/// <summary>
		/// Set item data.
		/// </summary>
		/// <param name="item">Item.</param>
		public void SetData(KeyValuePair<string, string> item)
		{
			// Only the Value is displayed; the Key is not shown.
			Text.text = item.Value;
		}
	}
}
