namespace UIWidgetsSamples
{
	using UnityEngine;
	using UIWidgets;

	/// <summary>
	/// Copy data from autocomplete to combobox and remove self.
	/// </summary>
	[RequireComponent(typeof(Autocomplete))]
	[RequireComponent(typeof(Combobox))]
	public class ComboboxAutocompleteCopyData : MonoBehaviour
	{
		/// <summary>
		/// Copy data.
		/// </summary>
		protected virtual void Update()
		{
			// Runs on the first Update only: copies autocomplete data into the combobox list, then
			// removes this component.
			GetComponent<Combobox>().ListView.DataSource = GetComponent<Autocomplete>().DataSource.ToObservableList();

			Destroy(this);
		}
	}
}
