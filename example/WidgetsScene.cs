/*
 * Builds a scene for the UIWidgets sample scripts in code. Each sample gets its own root object
 * and the widgets it works on, wired through public properties or, for serialized fields, by
 * reflection in Set. List creates a list widget whose hidden item template becomes its
 * DefaultItem. The build order lets later lookups succeed: the accordion toggles exist before
 * GameObject.Find looks one up.
 */
using System.Collections.Generic;
using System.Reflection;
using UIWidgets;
using UIWidgetsSamples;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Unity's part for the widget samples: each sample script on an object with the widgets it needs.
    /// </summary>
    public static class WidgetsScene
    {
        static GameObject Go(string name, GameObject parent = null)
        {
            var go = new GameObject(name);
            // Without a parent the object stays a scene root. With one, it keeps a zero local
            // position under it.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        static InputField Input(string name) => Go(name).AddComponent<InputField>();

        // The samples keep their widgets in serialized fields, some protected, as the editor sets them.
        static void Set(object target, string field, object value)
        {
            // Searches the target's runtime type for an instance field of any visibility. When the
            // name is not found, GetField returns null and SetValue throws.
            target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>
        /// Creates a list object with a child template named name + "Item". The template's TItem
        /// has its Text field pointed at the Text on the same object, so "CountryList" gets a child
        /// "CountryListItem".
        /// </summary>
        static T List<T, TItem>(string name) where T : Component where TItem : Component
        {
            var go = Go(name);
            var list = go.AddComponent<T>();
            var item = Go(name + "Item", go);
            item.AddComponent<Text>();
            Set(item.AddComponent<TItem>(), "Text", item.GetComponent<Text>());
            // The template is deactivated before it is assigned, so only the copies the list makes
            // are shown.
            item.SetActive(false);
            Set(list, "DefaultItem", item.GetComponent<TItem>());
            return list;
        }

        public static void Build()
        {
            var accordion = Go("Accordion").AddComponent<Accordion>();
            var items = new List<AccordionItem>();
            // Two toggle and content pairs, Toggle1/Content1 and Toggle2/Content2, all created as
            // children of the accordion.
            for (var i = 1; i <= 2; i++)
            {
                var toggle = Go("Toggle" + i, accordion.gameObject);
                toggle.AddComponent<AccordionItemComponent>();
                var content = Go("Content" + i, accordion.gameObject);
                content.AddComponent<Text>().text = "Content " + i;
                // Only the content is hidden, which matches Open = false. The toggles stay active.
                content.SetActive(false);
                items.Add(new AccordionItem { ToggleObject = toggle, ContentObject = content, Open = false });
            }
            accordion.DataSource = items;
            var accordionTest = Go("AccordionTest").AddComponent<AccordionTest>();
            Set(accordionTest, "TestAccordion", accordion);
            // This works only because Toggle2 exists by now and is active, since GameObject.Find
            // skips inactive objects.
            Set(accordionTest, "ToggleGameObject", GameObject.Find("Toggle2"));

            var iconsList = Go("IconsList").AddComponent<ListViewIcons>();
            // The InputField and the autocomplete sit on the same object, which is why
            // GetComponent on the next line finds the field.
            var icons = Input("IconsInput").gameObject.AddComponent<AutocompleteIcons>();
            icons.InputField = icons.GetComponent<InputField>();
            icons.TargetListView = iconsList;
            // Four words, three of them sharing the starting letter "A".
            foreach (var name in new[] { "Apple", "Apricot", "Banana", "Cherry" })
            {
                icons.DataSource.Add(new ListViewIconsItemDescription { Name = name });
            }
            var iconsHelper = Go("IconsHelper").AddComponent<AutocompleteIconsHelper>();
            iconsHelper.Autocomplete = icons;
            iconsHelper.Input = icons.InputField;

            var countries = Input("CountryInput").gameObject.AddComponent<KeyValueAutocomplete>();
            countries.InputField = countries.GetComponent<InputField>();
            // The country list is built by List, so it has a hidden template row for its items.
            countries.TargetListView = List<KeyValueListView, KeyValueListViewItem>("CountryList");
            foreach (var pair in new[] { ("AT", "Austria"), ("CN", "China"), ("DE", "Germany"), ("KR", "Korea") })
            {
                countries.DataSource.Add(new KeyValuePair<string, string>(pair.Item1, pair.Item2));
            }

            var copy = Input("ComboCopy").gameObject;
            var copyAutocomplete = copy.AddComponent<Autocomplete>();
            copyAutocomplete.InputField = copy.GetComponent<InputField>();
            copyAutocomplete.DataSource.Add("One");
            copyAutocomplete.DataSource.Add("Two");
            copyAutocomplete.DataSource.Add("Three");
            // Each combobox gets its own ListView object at the scene root.
            copy.AddComponent<Combobox>().ListView = Go("ComboCopyList").AddComponent<ListView>();
            // Added after the Autocomplete and the Combobox, so both already exist on the object
            // when it arrives.
            copy.AddComponent<ComboboxAutocompleteCopyData>();

            var plain = Input("ComboPlain").gameObject;
            plain.AddComponent<Combobox>().ListView = Go("ComboPlainList").AddComponent<ListView>();
            plain.AddComponent<ComboboxDisableDefaultInput>();

            var dialog = Go("Dialog").AddComponent<DialogInputHelper>();
            dialog.Username = Input("Username");
            dialog.Password = Input("Password");
            var treeDialog = Go("TreeDialog").AddComponent<DialogTreeViewInputHelper>();
            treeDialog.Folders = Go("Folders").AddComponent<TreeView>();

            var keyValues = List<KeyValueListView, KeyValueListViewItem>("KeyValueList");
            // The data-source sample sits on the same object as the list it fills.
            keyValues.gameObject.AddComponent<KeyValueListViewDataSource>();

            var colorTest = Go("ColorTest").AddComponent<TestColorPicker>();
            colorTest.ColorPicker = Go("ColorPicker").AddComponent<ColorPicker>();
            colorTest.Image = Go("ColorImage").AddComponent<Image>();
        }
    }
}
