/*
 * Checks classification in two ways: codes written to a property of model elements and read back
 * as distinct values, and the classification tree view model's selection, text filter and matching
 * of codes against its nodes.
 */
using Renga;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Renga5d.Tests
{
    public class ClassificationTests
    {
        [Fact]
        public void Classification_IsWrittenToEachElement_AndReadAsDistinctValues()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var column = project.Model.AddObject(ObjectTypes.Column, "Колонна");
            var beam = project.Model.AddObject(ObjectTypes.Beam, "Балка");

            // Only walls and columns get the property, so saving to the beam returns false.
            PropertiesService.AssignPropertyToTypes(project, "Autoset", Property5dIds.Classification,
                new List<Guid> { ObjectTypes.Wall, ObjectTypes.Column });
            Assert.True(wall.SaveClassificationProperty("1.1"));
            Assert.True(column.SaveClassificationProperty("1.1"));
            Assert.False(beam.SaveClassificationProperty("1.1"));

            var objects = project.Model.GetObjects();
            // Equal codes on two elements give one distinct value.
            Assert.Equal(new[] { "1.1" }, objects.GetClassificatorValuesFromElements(new[] { wall.Id, column.Id }));
            Assert.True(column.RemoveClassificationProperty());
            // The removed column and the beam, whose type lacks the property, both read as an
            // empty string, which collapses to one value.
            Assert.Equal(new[] { string.Empty }, objects.GetClassificatorValuesFromElements(new[] { column.Id, beam.Id }));
        }

        [Fact]
        public void ClassificationItems_SelectFilterAndMoveFoundKeys()
        {
            var root = Item("1", "Здания");
            var branch = Item("1.1", "Стены");
            var leaf = Item("1.1.1", "Кирпичные стены");
            var other = Item("1.2", "Кровли");
            root.Children = new ObservableCollection<ClassificationItemViewModel> { branch, other };
            branch.Children = new ObservableCollection<ClassificationItemViewModel> { leaf };
            ClassificationItemViewModel selected = null;
            root.SelectedItemChanged += (s, e) => selected = e.SelectedItem;

            // Selecting the leaf reports it through SelectedItemChanged and expands only its
            // ancestors.
            Assert.True(root.SelectItem("1.1.1"));
            Assert.Same(leaf, selected);
            Assert.True(root.IsExpanded && branch.IsExpanded);
            Assert.False(leaf.IsExpanded || other.IsExpanded);
            Assert.False(root.SelectItem("9"));

            // The lowercase filter still matches the leaf's capitalised name, and its ancestors
            // stay visible only through it.
            root.CheckVisibility("кирпич");
            Assert.True(root.VisibleChildOrSelf && branch.VisibleChildOrSelf && leaf.VisibleChildOrSelf);
            Assert.False(root.VisibleSelf || branch.VisibleSelf);
            Assert.False(other.VisibleChildOrSelf);

            var keysIn = new List<string> { "1.2", "9", "1.1.1" };
            var keysOut = new List<string>();
            // Found keys move to keysOut as "code - name", with 1.1.1 ahead of 1.2 though it was
            // given after it, while the unknown 9 stays in keysIn.
            root.UpdateClassificationList(ref keysIn, ref keysOut);
            Assert.Equal(new[] { "9" }, keysIn);
            Assert.Equal(new[] { "1.1.1 - Кирпичные стены", "1.2 - Кровли" }, keysOut);
        }

        private static ClassificationItemViewModel Item(string id, string name)
        {
            return new ClassificationItemViewModel(new ClassificationItem { Id = id, Name = name });
        }
    }
}
