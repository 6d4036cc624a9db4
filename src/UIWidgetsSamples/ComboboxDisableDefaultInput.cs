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
			GetComponent<Combobox>().Editable = false;
			GetComponent<InputField>().interactable = false;
		}
	}
}
