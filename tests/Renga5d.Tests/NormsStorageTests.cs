/*
 * Exercises how norms are stored on model objects through SaveNorms, GetNorms, HasNorms and
 * RemoveNorms. It also checks how project-wide queries sort objects into with-norms, without-norms
 * and excluded groups, and how NormsElementProxyEx combines several proxies of one object. An
 * object's type must first get the norms property through TestModel.AllowNorms, or saving fails.
 * Proxies of one object are told apart by id: the bare UniqueIdS is the top-level element, and ids
 * with a '#' suffix are reinforcement elements.
 */
using Gektor.Common5d.Norms;
using Gektor.Common5d.Norms.Extensions;
using Renga;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Renga5dExtensions;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Renga5d.Tests
{
    public class NormsStorageTests
    {
        [Fact]
        public void SaveNorms_ThenGetNorms_RoundTripsTheProxies()
        {
            var project = new Project();
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            // Without this call SaveNorms on the wall returns false, as the column case in the
            // next test shows.
            TestModel.AllowNorms(project, ObjectTypes.Wall);
            var element = new Element
            {
                Id = wall.UniqueIdS,
                TypeName = "Стена",
                Colors = "255;0;0",
                Norms = new List<Norm> { TestModel.Norm("01-01"), TestModel.Norm("01-02") },
                Parameters = new List<Parameter> { new Parameter { Name = "Длина", Value = "3" } },
            };
            // SetEstimateNo adds a parameter to the element. The read-back finds it both as
            // norms.EstimateNo and as the single user parameter, while the ordinary Длина
            // parameter is gone.
            element.SetEstimateNo("12");
            var layers = new List<Layer> { new Layer { LayerId = "1", Parameters = new List<Parameter>() } };
            // A second proxy whose id carries the '#1' suffix is saved on the same wall and comes
            // back after the top-level proxy, in save order.
            var rebar = TestModel.Proxy(wall.UniqueIdS + "#1", TestModel.Norm("06-01"));

            Assert.True(wall.SaveNorms(new List<NormsElementProxy> { new NormsElementProxy(element, layers), rebar }));
            var norms = wall.GetNorms();

            Assert.True(wall.HasNorms());
            Assert.Equal(new[] { wall.UniqueIdS, wall.UniqueIdS + "#1" }, norms.Elements.Select(e => e.Id));
            var top = norms.Elements[0];
            Assert.Equal("Стена", top.ElementName);
            Assert.Equal("255;0;0", top.Colors);
            Assert.Equal(new[] { "01-01", "01-02" }, top.Norms.Select(n => n.Code));
            // Only user parameters are kept.
            Assert.Equal("Смета №", Assert.Single(top.UserParameters).Name);
            Assert.Equal("12", norms.EstimateNo);
            Assert.Equal("1", Assert.Single(top.Layers).LayerId);
            Assert.False(norms.IsIgnored);
        }

        [Fact]
        public void Norms_NeedTheProperty_AndAreNeverOnALevel()
        {
            var project = new Project();
            var level = project.Model.AddLevel("Уровень 1", 0);
            var wall = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var column = project.Model.AddObject(ObjectTypes.Column, "Колонна");
            TestModel.AllowNorms(project, ObjectTypes.Wall);
            TestModel.AllowNorms(project, ObjectTypes.Level);
            var norms = new List<NormsElementProxy> { TestModel.Proxy("x", TestModel.Norm("01-01")) };

            // Saving on a level reports success yet stores nothing, even though the level type was
            // just given the norms property. This is why levels show up among objects without
            // norms.
            Assert.True(level.SaveNorms(norms));
            Assert.False(level.HasNorms());
            // The column type never got the norms property, so saving fails and GetNorms returns
            // null rather than an empty set.
            Assert.False(column.SaveNorms(norms));
            Assert.False(column.HasNorms());
            Assert.Null(column.GetNorms());

            Assert.True(wall.SaveNorms(norms));
            Assert.True(wall.HasNorms());
            // After RemoveNorms, GetNorms returns null, just as for an object that never had
            // norms.
            Assert.True(wall.RemoveNorms());
            Assert.False(wall.HasNorms());
            Assert.Null(wall.GetNorms());
        }

        [Fact]
        public void ProjectQueries_AgreeWithTheStoredNorms()
        {
            var project = new Project();
            var level = project.Model.AddLevel("Уровень 1", 0);
            var withNorms = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var withoutNorms = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            var excluded = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            TestModel.AllowNorms(project, ObjectTypes.Wall);
            withNorms.SaveNorms(new List<NormsElementProxy> { TestModel.Proxy(withNorms.UniqueIdS, TestModel.Norm("01-01")) });
            // An ignored-element proxy marks this wall as excluded from estimates. It counts as
            // having norms only when includeIgnored is true.
            excluded.SaveNorms(new List<NormsElementProxy> { NormsElementProxy.CreateIgnoredElementProxy(excluded.UniqueIdS) });

            Assert.Equal(new[] { withNorms.Id }, project.GetWithNorms(false));
            Assert.Equal(new[] { withNorms.Id, excluded.Id }, project.GetWithNorms(true));
            // The level is listed because norms are never stored on levels. The expected arrays
            // are in creation order, so the order of results is checked too.
            Assert.Equal(new[] { level.Id, withoutNorms.Id }, project.GetWithoutNorms());
            Assert.Equal(new[] { excluded.Id }, project.GetExcluded());
            // This overload looks only at the given ids. withoutNorms has no norms and the unknown
            // id 99 is skipped without error, which leaves the excluded wall.
            Assert.Equal(new[] { excluded.Id }, project.GetWithNorms(new[] { withoutNorms.Id, excluded.Id, 99 }, true));
            Assert.Single(project.GetNorms(new[] { withNorms.Id, excluded.Id }));
            // GetNorms leaves excluded objects out unless includeIgnored is set, so the same two
            // ids give one result and then two.
            Assert.Equal(2, project.GetNorms(new[] { withNorms.Id, excluded.Id }, includeIgnored: true).Count);
        }

        [Fact]
        public void NormsElementProxyEx_Rules()
        {
            var marker = NormsElementProxy.CreateIgnoredElementProxy("a");
            var markerAndNorm = NormsElementProxy.CreateIgnoredElementProxy("a");
            markerAndNorm.Norms.Add(TestModel.Norm("01-01"));
            Assert.True(marker.IsIgnored);
            // A proxy made by CreateIgnoredElementProxy is ignored only while it holds no norms;
            // adding one norm clears the flag.
            Assert.False(markerAndNorm.IsIgnored);
            // For the combined set, an ignored marker is not enough when another proxy of the same
            // object carries norms.
            Assert.False(new NormsElementProxyEx(new List<NormsElementProxy> { marker, TestModel.Proxy("a#1", TestModel.Norm("01-01")) }).IsIgnored);

            // EstimateNo is the shared value when all non-empty numbers agree, so 7, empty and 7
            // give 7. It is empty when the numbers differ, as with 7 and 8, or when they are only
            // whitespace.
            Assert.Equal("7", WithEstimateNos("7", "", "7").EstimateNo);
            Assert.Equal(string.Empty, WithEstimateNos("7", "8").EstimateNo);
            Assert.Equal(string.Empty, WithEstimateNos(" ").EstimateNo);

            var split = new NormsElementProxyEx(new List<NormsElementProxy>
            {
                TestModel.Proxy("a#1"), TestModel.Proxy("a"), TestModel.Proxy("a#-1"),
            });
            // GetTopLevelElement picks the proxy without a '#' suffix wherever it sits in the
            // list. The others, including the '#-1' one, are reinforcement and keep their original
            // order.
            Assert.Equal("a", split.GetTopLevelElement().Id);
            Assert.Equal(new[] { "a#1", "a#-1" }, split.GetReinforcementElements().Select(e => e.Id));
            // When every proxy has a suffix there is no top-level element, and null is returned.
            Assert.Null(new NormsElementProxyEx(new List<NormsElementProxy> { TestModel.Proxy("a#1") }).GetTopLevelElement());
        }

        /// <summary>
        /// Builds one proxy per given estimate number, with ids a#0, a#1 and so on, so every proxy
        /// carries a '#' suffix on the same object a.
        /// </summary>
        private static NormsElementProxyEx WithEstimateNos(params string[] estimateNos)
        {
            return new NormsElementProxyEx(estimateNos.Select((no, i) =>
            {
                var element = new Element { Id = "a#" + i, Parameters = new List<Parameter>() };
                element.SetEstimateNo(no);
                return new NormsElementProxy(element);
            }).ToList());
        }
    }
}
