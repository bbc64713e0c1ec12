/*
 * Covers project-level 5D data: writing and reading norms metadata held in project properties, and
 * the cost workflow. That workflow runs from registering cost properties on object types, through
 * reading and removing values with CostsImporter, to unregistering the properties. The project
 * records which property ids are costs through SetCostsPropertyIds, and CostsImporter reports only
 * objects with a meaningful value. AddCost registers a property and attaches it to walls and
 * columns so that every test object can hold it.
 */
using Gektor.Common5d.Costs;
using Gektor.Common5d.Norms;
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Costs;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Renga5d.Tests
{
    public class ProjectDataTests
    {
        [Fact]
        public void MetaData5d_RoundTrips_AndRemoveDropsTheThreeProperties()
        {
            var project = new Project();
            var metaData = new NormsMetaData
            {
                NormBase = "ГЭСН-2020",
                BaseDate = "01.01.2000",
                PriceDate = "01.10.2026",
                Sections = new List<Section> { new Section(), new Section() },
            };

            // The round trip fills DocumentId from the project's own UniqueIdS, which the metadata
            // object never sets.
            Assert.True(project.WriteMetaData5d(metaData));
            var read = project.GetMetaData5d();

            Assert.Equal(project.ProjectInfo.UniqueIdS, read.DocumentId);
            Assert.Equal("ГЭСН-2020", read.NormBase);
            Assert.Equal("01.01.2000", read.BaseDate);
            Assert.Equal("01.10.2026", read.PriceDate);
            Assert.Equal(2, read.Sections.Count);

            // RemoveMetadata5d removes only the norm base and the two date properties. The
            // Sections property stays, and NormBase reads back as null afterwards.
            Assert.True(project.RemoveMetadata5d());
            Assert.False(project.HasProjectProperty(Property5dIds.NormBase));
            Assert.False(project.HasProjectProperty(Property5dIds.BaseDate));
            Assert.False(project.HasProjectProperty(Property5dIds.PriceDate));
            Assert.True(project.HasProjectProperty(Property5dIds.Sections));
            Assert.Null(project.GetMetaData5d().NormBase);
        }

        [Fact]
        public void Costs_AreReadRemovedAndUnregistered()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var zero = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var blank = project.Model.AddObject(ObjectTypes.Column, "Колонна");
            var price = AddCost(project, "Стоимость", true);
            var note = AddCost(project, "Примечание", false);
            project.SetCostsPropertyIds(new List<Guid> { price, note });
            wall.GetProperties().Get(price).SetDoubleValue(1500.5);
            wall.GetProperties().Get(note).SetStringValue("монолит");
            // A zero price and a whitespace-only note count as no cost, so these two objects are
            // missing from the results below.
            zero.GetProperties().Get(price).SetDoubleValue(0);
            blank.GetProperties().Get(note).SetStringValue(" ");

            Assert.True(project.HasCosts());
            // GetCostProperties maps each recorded cost property's display name to its id.
            Assert.Equal(new Dictionary<string, Guid> { { "Стоимость", price }, { "Примечание", note } }, project.GetCostProperties());

            var costs = new CostsImporter(project);
            var all = costs.GetAllCosts().ToList();
            Assert.Equal(wall.UniqueIdS, Assert.Single(all).Id);
            var wallCosts = all[0].Costs;
            // Costs follow the order passed to SetCostsPropertyIds. A property registered as
            // numeric reports CostType.Number, and its value is read through GetDoubleValue.
            Assert.Equal(new[] { "Стоимость", "Примечание" }, wallCosts.Select(c => c.DisplayName));
            Assert.Equal(CostType.Number, wallCosts[0].Type);
            Assert.Equal(1500.5, wallCosts[0].GetDoubleValue());
            Assert.Equal("монолит", wallCosts[1].Value);
            // Of the costed wall, the zero-price wall, the blank column and the unknown id 99,
            // only the first has costs. Id 99 is skipped rather than causing a failure.
            Assert.Single(costs.GetCosts(new List<int> { wall.Id, zero.Id, blank.Id, 99 }));

            var progress = new Progress();
            // RemoveCosts clears the values on the listed objects and calls Finish on the
            // progress. The price property stays assigned to the wall type.
            Assert.Equal(Command5dResult.Succeeded, costs.RemoveCosts(new List<int> { wall.Id }, progress));
            Assert.True(progress.Finished);
            Assert.Empty(costs.GetAllCosts());
            Assert.True(PropertiesService.IsPropertyAssignedToType(project, price, ObjectTypes.Wall));

            // RemoveAllCosts unregisters both cost properties and the internal costs-data property
            // and empties the recorded list, so HasCosts turns false.
            Assert.Equal(Command5dResult.Succeeded, costs.RemoveAllCosts());
            Assert.False(project.HasCosts());
            Assert.False(project.PropertyManager.IsPropertyRegistered(price));
            Assert.False(project.PropertyManager.IsPropertyRegistered(note));
            Assert.False(project.PropertyManager.IsPropertyRegistered(Property5dIds.InternalCostsData));
            Assert.Empty(project.GetCostProperties());
        }

        /// <summary>
        /// Registers a cost property under a fresh id, as numeric or text, and assigns it to both
        /// walls and columns.
        /// </summary>
        private static Guid AddCost(Project project, string name, bool numeric)
        {
            var id = Guid.NewGuid();
            PropertiesService.RegisterProperty(project, name, id, numeric);
            PropertiesService.AddPropertyToType(project, name, id, ObjectTypes.Wall);
            PropertiesService.AddPropertyToType(project, name, id, ObjectTypes.Column);
            return id;
        }
    }
}
