/*
 * Runs the selection commands against a project opened in an application and checks what ends up
 * in app.Selection. The three norm-based commands select the same groups that the project queries
 * return. When a group is empty they return Cancelled and show a message through the UI.
 * SelectFromFileCommand takes its path from the UI's file prompt, reads element ids from that file
 * and selects the matching objects; unreadable content or no chosen file cancels it.
 */
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Renga5dExtensions;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Renga5d.Tests
{
    public class SelectionCommandsTests
    {
        [Fact]
        public void SelectCommands_SelectExactlyTheirElements()
        {
            var project = new Project();
            var level = project.Model.AddLevel("Уровень 1", 0);
            var withNorms = project.Model.AddObject(ObjectTypes.Wall, "Стена", level.Id);
            var withoutNorms = project.Model.AddObject(ObjectTypes.Wall, "Стена", level.Id);
            var excluded = project.Model.AddObject(ObjectTypes.Wall, "Стена", level.Id);
            TestModel.AllowNorms(project, ObjectTypes.Wall);
            withNorms.SaveNorms(new List<NormsElementProxy> { TestModel.Proxy(withNorms.UniqueIdS, TestModel.Norm("01-01")) });
            excluded.SaveNorms(new List<NormsElementProxy> { NormsElementProxy.CreateIgnoredElementProxy(excluded.UniqueIdS) });
            // Open makes the project current for this application, which is what the commands
            // execute against.
            var app = TestModel.Open(project);

            Assert.Equal(Command5dResult.Succeeded, new SelectWithNormsCommand().Execute(app));
            // Each command replaces the previous selection rather than adding to it, as the exact
            // expected sets show.
            Assert.Equal(new[] { withNorms.Id }, app.Selection.GetSelectedObjects().Cast<int>());

            Assert.Equal(Command5dResult.Succeeded, new SelectWithoutNormsCommand().Execute(app));
            // The level is selected too, because norms are never stored on levels.
            Assert.Equal(new[] { level.Id, withoutNorms.Id }, app.Selection.GetSelectedObjects().Cast<int>());

            Assert.Equal(Command5dResult.Succeeded, new SelectExcludedCommand().Execute(app));
            Assert.Equal(new[] { excluded.Id }, app.Selection.GetSelectedObjects().Cast<int>());
        }

        [Fact]
        public void SelectCommands_OnAModelWithoutSuchElements_CancelAndInform()
        {
            // An empty new project has no element in any of the three groups, so each command
            // cancels and leaves a message naming the empty group.
            var app = TestModel.Open(new Project());
            var ui = (UI)app.UI;

            Assert.Equal(Command5dResult.Cancelled, new SelectWithNormsCommand().Execute(app));
            Assert.Equal("В модели отсутствуют элементы с назначенными сметными нормами", ui.LastMessage);
            Assert.Equal(Command5dResult.Cancelled, new SelectWithoutNormsCommand().Execute(app));
            Assert.Equal("В модели отсутствуют элементы без назначенных сметных норм", ui.LastMessage);
            Assert.Equal(Command5dResult.Cancelled, new SelectExcludedCommand().Execute(app));
            Assert.Equal("В модели отсутствуют элементы, исключённые из сметных расчётов", ui.LastMessage);
        }

        [Fact]
        public void SelectFromFile_SelectsTheListedElements()
        {
            var project = new Project();
            var first = project.Model.AddObject(ObjectTypes.Wall, "Стена");
            project.Model.AddObject(ObjectTypes.Wall, "Стена");
            // The middle wall is not listed in the file, so its absence from the selection shows
            // that only the listed ids are used.
            var third = project.Model.AddObject(ObjectTypes.Column, "Колонна");
            var app = TestModel.Open(project);
            var path = Path.GetTempFileName();
            try
            {
                // The format SaveElementsCommand writes: ids separated by a lone '\r'.
                File.WriteAllText(path, first.UniqueIdS + "\r" + third.UniqueIdS);
                ((UI)app.UI).NextFilePath = path;

                // The command reads its path from what the UI returns for the file prompt, here
                // the path set just above.
                Assert.Equal(Command5dResult.Succeeded, new SelectFromFileCommand().Execute(app));
                Assert.Equal(new[] { first.Id, third.Id }, app.Selection.GetSelectedObjects().Cast<int>());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SelectFromFile_WithoutIdsOrWithoutAFile_Cancels()
        {
            var app = TestModel.Open(new Project());
            var ui = (UI)app.UI;
            var path = Path.GetTempFileName();
            try
            {
                // The file exists but holds no element id, so the failure comes from its content
                // and produces the error message.
                File.WriteAllText(path, "не идентификатор\r\n");
                ui.NextFilePath = path;
                Assert.Equal(Command5dResult.Cancelled, new SelectFromFileCommand().Execute(app));
                Assert.Equal("Не удалось прочитать идентификаторы из файла!", ui.LastMessage);
            }
            finally
            {
                File.Delete(path);
            }

            // With no path returned from the prompt, the command also cancels.
            ui.NextFilePath = null;
            Assert.Equal(Command5dResult.Cancelled, new SelectFromFileCommand().Execute(app));
        }
    }
}
