using UnityEngine;
using UIWidgets;

namespace UIWidgetsSamples
{
	public class AccordionTest : MonoBehaviour
	{
		[SerializeField]
		protected Accordion TestAccordion;

		[SerializeField]
		protected GameObject ToggleGameObject;

		public void Test()
		{
			// Opens the accordion item whose toggle object is ToggleGameObject.
			var target = TestAccordion.DataSource.Find(x => x.ToggleObject == ToggleGameObject);
			TestAccordion.Open(target);
		}

		public void SimpleToggle()
		{
			var item = ToggleGameObject.GetComponent<AccordionItemComponent>();

			// Raises the item's click event, so the accordion handles it like a user click.
			item.OnClick.Invoke();
		}
	}
}


namespace UIWidgetsSamples
{
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	/// <summary>
	/// Test helper for AutocompleteIcons component.
	/// </summary>
	public class AutocompleteIconsHelper : MonoBehaviour
	{
		/// <summary>
		/// Autocomplete.
		/// </summary>
		[SerializeField]
		public AutocompleteIcons Autocomplete;

		/// <summary>
		/// Component with selected item.
		/// </summary>
		[SerializeField]
		public InputField Input;

		[SerializeField]
		private ListViewIconsItemDescription item;

		/// <summary>
		/// Selected item.
		/// </summary>
		public ListViewIconsItemDescription Item
		{
			get
			{
				return item;
			}

			set
			{
				Input.text = value.Name;
				item = value;
			}
		}

		/// <summary>
		/// Init handlers.
		/// </summary>
		protected virtual void Start()
		{
			// Ending an edit clears the selection; choosing an option sets it. Both listeners are
			// removed in OnDestroy.
			Input.onEndEdit.AddListener(ResetItem);
			Autocomplete.OnOptionSelectedItem.AddListener(SetItem);
		}

		/// <summary>
		/// Cleanup.
		/// </summary>
		protected virtual void OnDestroy()
		{
			Input.onEndEdit.RemoveListener(ResetItem);
			Autocomplete.OnOptionSelectedItem.RemoveListener(SetItem);
		}

		/// <summary>
		/// Reset Item.
		/// </summary>
		/// <param name="str">String.</param>
		protected virtual void ResetItem(string str)
		{
			item = null;
		}

		/// <summary>
		/// Set new Item.
		/// </summary>
		/// <param name="it">Selected item.</param>
		protected virtual void SetItem(ListViewIconsItemDescription it)
		{
			// Stores the selected item, then empties the target list view.
			item = it;
			Autocomplete.TargetListView.DataSource.Clear();
		}
	}
}
