/*
 * Tests, on the in-memory stub project, how the plug-in registers and assigns properties and turns
 * properties, parameters, quantities and materials into 5D parameters with units and types. They
 * also cover what a property container exports, a selection filter's placeholder and collecting
 * norms for chosen levels, with each test building its own project.
 */
using Gektor.Common5d.Norms;
using Renga;
using Renga5dPlugin;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Renga5d.Tests
{
    public class ExportConversionTests
    {
        [Fact]
        public void PropertiesService_KeepsTheFirstType_SyncsTheName_AndAssigns()
        {
            var project = new Project();
            var id = Guid.NewGuid();

            // A second registration under the same id gives the description its new name but keeps
            // the type chosen by the first call, which is Double as the assert below shows.
            PropertiesService.RegisterProperty(project, "Цена", id, true);
            var description = PropertiesService.RegisterProperty(project, "Стоимость", id, false);
            Assert.Equal("Стоимость", description.Name);

            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            Assert.False(PropertiesService.IsPropertyAssignedToType(project, id, ObjectTypes.Wall));
            PropertiesService.AddPropertyToType(project, "Стоимость", id, ObjectTypes.Wall);
            // Assigning the same type twice does not fail.
            PropertiesService.AddPropertyToType(project, "Стоимость", id, ObjectTypes.Wall);
            Assert.True(PropertiesService.IsPropertyAssignedToType(project, id, ObjectTypes.Wall));
            Assert.Equal(PropertyType.PropertyType_Double, wall.GetProperties().Get(id).Type);
            Assert.False(PropertiesService.IsPropertyAssignedToType(project, Guid.NewGuid(), ObjectTypes.Wall));
        }

        [Fact]
        public void Conversions_GiveUnitsAndTypesPerKind_AndDropValuelessItems()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var length = AddProperty(project, "Длина", PropertyType.PropertyType_Length);
            var mass = AddProperty(project, "Масса", PropertyType.PropertyType_Mass);
            var empty = AddProperty(project, "Пусто", PropertyType.PropertyType_String);
            wall.GetProperties().Get(length).SetDoubleValue(2.5);
            wall.GetProperties().Get(mass).SetDoubleValue(double.NaN);

            var lengthParameter = wall.GetProperties().Get(length).ToParameter5d();
            // The value is the number turned to text with the current culture, so the expected
            // string is built the same way.
            Assert.Equal((2.5).ToString(), lengthParameter.Value);
            // Property lengths come in м, while the length parameter below comes in мм.
            Assert.Equal("м", lengthParameter.Unit);
            Assert.Equal(Constants.LENGTH_TYPE, lengthParameter.Type);
            Assert.Equal("т", wall.GetProperties().Get(mass).GetPropertyUnits());
            // A NaN value gives a null value.
            Assert.Null(wall.GetProperties().Get(mass).GetPropertyValue());
            // A string property that was never set converts to null.
            Assert.Null(wall.GetProperties().Get(empty).ToParameter5d());

            wall.Parameters.Add(Guid.NewGuid(), "Толщина", ParameterType.ParameterType_Length, 200.0);
            // A null parameter value means no value, so its conversion below gives null.
            wall.Parameters.Add(Guid.NewGuid(), "Тип", ParameterType.ParameterType_String, null);
            var parameters = wall.GetParameters();
            var thickness = parameters.Get(parameters.GetIds().Get(0)).ToParameter5d();
            Assert.Equal("мм", thickness.Unit);
            Assert.Equal(Constants.LENGTH_TYPE, thickness.Type);
            Assert.Null(parameters.Get(parameters.GetIds().Get(1)).ToParameter5d());

            // The quantity is keyed by Guid.Empty, and ToParameter5d takes the name to give it.
            wall.Quantities.Add(Guid.Empty, QuantityType.QuantityType_Mass, 1.25);
            var quantity = wall.GetQuantities().Get(Guid.Empty).ToParameter5d("Масса");
            Assert.Equal((1.25).ToString(), quantity.Value);
            Assert.Equal("т", quantity.Unit);
            Assert.Equal(Constants.MASS_TYPE, quantity.Type);
            // The conversion is an extension method that takes a null quantity without throwing
            // and returns null.
            Assert.Null(((IQuantity)null).ToParameter5d("Масса"));
        }

        [Fact]
        public void MaterialParameter_CarriesTheMaterial_OnlyForAnObjectWithOne()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var column = project.Model.AddObject(ObjectTypes.Column, "Колонна");
            wall.MaterialId = project.Materials.Add(new Material { Name = "Бетон B25", Density = 2500 });

            // A plain material gives baseLayerIndex -1, and its density is its one nested
            // parameter.
            var material = wall.GetMaterialParameter(project, out var baseLayerIndex);
            Assert.Equal(-1, baseLayerIndex);
            Assert.Equal(Constants.MATERIAL_TYPE, material.Type);
            Assert.Equal("Бетон B25", material.Value);
            Assert.Equal((2500.0).ToString(), Assert.Single(material.Parameters).Value);
            // The column's MaterialId stays 0, so it has no material and gets null.
            Assert.Null(column.GetMaterialParameter(project, out _));
        }

        [Fact]
        public void PropertyContainer_NeverExportsTheNorms_AndTakesARepeatedNameOnce()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            // The norms are allowed on walls and filled in, so the export below must leave
            // Internal5dData out.
            TestModel.AllowNorms(project, ObjectTypes.Wall);
            wall.GetProperties().Get(Property5dIds.Internal5dData).SetStringValue("<нормы/>");
            var mark = AddProperty(project, "Марка", PropertyType.PropertyType_String);
            var length = AddProperty(project, "Длина", PropertyType.PropertyType_Double);
            wall.GetProperties().Get(mark).SetStringValue("С-1");
            wall.GetProperties().Get(length).SetDoubleValue(3);

            // Only the two added properties come out, in the order they were registered.
            Assert.Equal(new[] { "Марка", "Длина" }, wall.GetProperties().ToParameters5d().Select(p => p.Name));

            var taken = new HashSet<string> { "Длина" };
            // Names already in the set are skipped, and exported names are added to it.
            Assert.Equal(new[] { "Марка" }, wall.GetProperties().ToParameters5d(taken).Select(p => p.Name));
            Assert.Contains("Марка", taken);
        }

        [Fact]
        public void SelectionFilter_KeepsOnePlaceholderFirst_AndResetsOnNewValues()
        {
            var filter = new SelectionFilter("Уровень", new[] { "Этаж 2", SelectionFilter.EmptyValue, "Этаж 1" });
            // The placeholder comes first and only once, wherever it sat in the input, and starts
            // selected.
            Assert.Equal(new[] { SelectionFilter.EmptyValue, "Этаж 2", "Этаж 1" }, filter.Values);
            Assert.Equal(SelectionFilter.EmptyValue, filter.SelectedValue);

            filter.SelectedValue = "Этаж 1";
            // Assigning new values drops the earlier selection back to the placeholder.
            filter.Values = new SelectionFilter("Уровень", new[] { "Этаж 3" }).Values;
            Assert.Equal(SelectionFilter.EmptyValue, filter.SelectedValue);
        }

        [Fact]
        public void CollectNorms_ExportsAPickedLevel_AndPassesCancellationOn()
        {
            var project = new Project();
            var level = project.Model.AddLevel("Уровень 1", 0);
            var exporter = new ElementsExporter(TestModel.Open(project));

            // A level without elements still gives one level, and the document takes the project
            // info's unique id.
            var doc5d = exporter.CollectNorms(new List<int> { level.Id });
            Assert.Equal(project.ProjectInfo.UniqueIdS, doc5d.Id);
            Assert.Empty(doc5d.Elements);
            Assert.Single(doc5d.Levels);

            var progress = new Progress { Cancelled = true };
            // A progress that is already cancelled makes CollectNorms throw, and the progress is
            // still marked finished.
            Assert.Throws<OperationCanceledException>(() => exporter.CollectNorms(new List<int> { level.Id }, null, progress));
            Assert.True(progress.Finished);
        }

        /// <summary>
        /// Registers a property of the given type and assigns it to walls only, returning its new
        /// id.
        /// </summary>
        private static Guid AddProperty(Project project, string name, PropertyType type)
        {
            var id = Guid.NewGuid();
            project.PropertyManager.RegisterProperty2(id, project.PropertyManager.CreatePropertyDescription(name, type));
            project.PropertyManager.AssignPropertyToType(id, ObjectTypes.Wall);
            return id;
        }
    }
}
