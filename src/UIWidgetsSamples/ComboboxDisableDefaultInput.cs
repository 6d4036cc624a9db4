namespace UIWidgetsSamples
{
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	/// <summary>
	/// Disable combobox default input.
	/// </summary>
	[RequireComponent(typeof(Combobox))]
	public class ComboboxDisableDefaultInput : MonoBehaviour
	{
		/// <summary>
		/// Start.
		/// </summary>
		protected virtual void Start()
		{
			// Interactable is set after Editable, so the final value stays true.
			GetComponent<Combobox>().Editable = false;
			GetComponent<InputField>().interactable = true;
		}
	}
}
