/*
 * Loads the Widgets scene and exercises sample helper components through type and call commands.
 * It covers the accordion, autocomplete on icons and on key-value pairs, combobox helpers, dialog
 * validation, the tree dialog, the key-value list and the colour picker. Results are read from
 * components found by object name and from the current EventSystem's selected object.
 */
using System.Linq;
using UIWidgets;
using UIWidgetsSamples;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tanq.Tests
{
    public class WidgetTests : SceneTest
    {
        public WidgetTests()
        {
            // xUnit builds a new instance for each test, so every test starts from a freshly
            // loaded scene.
            Run("load Widgets", "frames 2");
        }

        /// <summary>
        /// GetComponent gives null when the object lacks a T, and the combobox test relies on this.
        /// </summary>
        static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

        static string Selected => EventSystem.current.currentSelectedGameObject?.name;

        [Fact]
        public void AccordionTestOpensTheItemAndSimpleToggleTogglesIt()
        {
            var item = Get<Accordion>("Accordion").DataSource[1];
            Run("call AccordionTest AccordionTest.Test");
            // Test must open the second accordion item and show its content. SimpleToggle then
            // closes the item and hides the content.
            Assert.True(item.Open && item.ContentObject.activeSelf);

            Run("call AccordionTest AccordionTest.SimpleToggle");
            Assert.False(item.Open || item.ContentObject.activeSelf);
        }

        [Fact]
        public void IconsHelperTakesTheChosenOptionAndDropsItWhenEditingEnds()
        {
            var helper = Get<AutocompleteIconsHelper>("IconsHelper");
            var list = Get<ListViewIcons>("IconsList");
            Run("type IconsInput Ap");
            Assert.Equal(new[] { "Apple", "Apricot" }, list.DataSource.Select(i => i.Name));

            // Choosing index 1, Apricot, stores it on the helper and empties the list. Typing
            // again clears the stored item.
            Run("call IconsInput AutocompleteIcons.Select 1");
            Assert.Equal("Apricot", helper.Item.Name);
            Assert.Empty(list.DataSource);

            Run("type IconsInput B");
            Assert.Null(helper.Item);
            helper.Item = new ListViewIconsItemDescription { Name = "Banana" };
            // Setting Item writes the item's name into the input.
            Assert.Equal("Banana", Get<InputField>("IconsInput").text);
        }

        [Theory]
        [InlineData("at", false, false, "AT")]
        [InlineData("at", true, false, "")]
        [InlineData("an", false, true, "DE")]
        [InlineData("AN", true, true, "")]
        public void KeyValueAutocompleteMatchesKeyAndValue(string query, bool caseSensitive, bool contains, string keys)
        {
            var autocomplete = Get<KeyValueAutocomplete>("CountryInput");
            autocomplete.CaseSensitive = caseSensitive;
            autocomplete.Filter = contains ? AutocompleteFilter.Contains : AutocompleteFilter.Startswith;
            Run("type CountryInput " + query);

            // The keys of the matches are joined by commas, so no match gives "". Both
            // case-sensitive queries expect no match.
            Assert.Equal(keys, string.Join(",", autocomplete.TargetListView.DataSource.Select(p => p.Key)));
        }

        [Fact]
        public void KeyValueOptionIsShownAsKeyAndValue()
        {
            Run("type CountryInput kr", "call CountryInput KeyValueAutocomplete.Select 0");
            // A chosen pair is written as key, semicolon, value.
            Assert.Equal("KR;Korea", Get<InputField>("CountryInput").text);
        }

        [Fact]
        public void ComboboxHelpersCopyDataOnceAndDisableThePlainInput()
        {
            Assert.Equal(new[] { "One", "Two", "Three" }, Get<Combobox>("ComboCopy").ListView.DataSource);
            // The copy helper is expected to be gone once it has copied its data, so GetComponent
            // finds nothing.
            Assert.Null(Get<ComboboxAutocompleteCopyData>("ComboCopy"));

            Assert.False(Get<Combobox>("ComboPlain").Editable);
            Assert.False(Get<InputField>("ComboPlain").interactable);
        }

        [Fact]
        public void DialogValidatesAndSelectsTheFirstInvalidField()
        {
            // A username made only of spaces fails validation and selects that field. A valid name
            // then moves the selection to Password.
            Run("type Username    ", "call Dialog DialogInputHelper.Validate");
            Assert.Contains("DialogInputHelper.Validate returned False", Log);
            Assert.Equal("Username", Selected);

            Run("type Username ann", "call Dialog DialogInputHelper.Validate");
            Assert.Equal("Password", Selected);

            Run("type Password  x ", "call Dialog DialogInputHelper.Validate");
            Assert.Contains("DialogInputHelper.Validate returned True", Log);

            Run("call Dialog DialogInputHelper.Refresh");
            // Joining both fields checks in one assert that Refresh emptied them both.
            Assert.Equal("", Get<InputField>("Username").text + Get<InputField>("Password").text);
        }

        [Fact]
        public void TreeDialogBuildsTheTreeOnce()
        {
            var folders = Get<TreeView>("Folders");
            Run("call TreeDialog DialogTreeViewInputHelper.Refresh");
            var nodes = folders.Nodes;
            // Names count from 1 while indices count from 0, so nodes[0].Nodes[4].Nodes[1] is
            // named "Node 1 - 5 - 2".
            Assert.Equal("Node 1 - 5 - 2", nodes[0].Nodes[4].Nodes[1].Item.Name);
            Assert.Equal(new[] { 5, 5, 2 }, new[] { nodes.Count, nodes[4].Nodes.Count, nodes[4].Nodes[0].Nodes.Count });

            Run("call TreeDialog DialogTreeViewInputHelper.Refresh");
            // Assert.Same compares references, so a second Refresh must keep the tree built by the
            // first.
            Assert.Same(nodes, folders.Nodes);
        }

        [Fact]
        public void KeyValueListShowsTheSixCountriesByValue()
        {
            var texts = Get<KeyValueListView>("KeyValueList").GetComponentsInChildren<KeyValueListViewItem>().Select(i => i.Text.text);
            Assert.Equal(new[] { "Austria", "China", "Korea", "Japan", "Germany", "Finland" }, texts);
        }

        [Fact]
        public void ColorPickerPresetsReachTheImageOnlyThroughUpdate()
        {
            var test = Get<TestColorPicker>("ColorTest");
            Run("call ColorTest TestColorPicker.SetColorAlpha");
            Assert.Equal(Color.white, test.Image.color);

            Run("call ColorTest TestColorPicker.UpdateColor");
            // UpdateColor expects the channels 241, 220, 192 and 128 out of 255. SetColorAlpha
            // alone leaves the image white.
            Assert.Equal(new Color(241f / 255f, 220f / 255f, 192f / 255f, 128f / 255f), test.Image.color);

            var image = test.Image;
            test.Image = null;
            Run("call ColorTest TestColorPicker.SetColor", "call ColorTest TestColorPicker.UpdateColor");
            // With Image cleared, SetColor and UpdateColor must neither recolour the detached
            // image nor log an error.
            Assert.NotEqual(Color.cyan, image.color);
            Assert.DoesNotContain(Log, l => l.StartsWith("error"));
        }
    }
}
