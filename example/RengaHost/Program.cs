// Does Renga's part for the plug-in, on the Renga stand-in: builds a small model, starts the
// plug-in, opens the project and clicks the actions named on the command line.
//   RengaHost.exe [--select 2,3] [--file PATH] "Action name" ...
// --select selects objects by id and --file sets the path the next file dialog returns; both
// apply to the actions that follow them.
using Renga;
using Renga5dPlugin;
using System;
using System.IO;
using System.Linq;

namespace RengaHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var project = BuildProject();
            var app = new Application();
            var ui = (UI)app.UI;

            var plugin = StartPlugin();
            app.OpenProject(project);

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--file")
                {
                    ui.NextFilePath = args[++i];
                    continue;
                }
                if (args[i] == "--select")
                {
                    app.Selection.SetSelectedObjects(args[++i].Split(',').Select(int.Parse).ToArray());
                    continue;
                }

                Console.WriteLine("> " + args[i]);
                if (!ui.Trigger(args[i]))
                    Console.WriteLine("Нет такого доступного действия");
                Console.WriteLine("Выбрано: " + string.Join(", ", app.Selection.GetSelectedObjects().Cast<int>()));
            }

            app.CloseProject();
            plugin.Stop();
        }

        /// <summary>
        /// One level with two walls and a column on it, with quantities and a "Марка" property.
        /// </summary>
        private static Project BuildProject()
        {
            var project = new Project { FilePath = Path.Combine(Path.GetTempPath(), "Пример.rnp") };
            var level = project.Model.AddLevel("Уровень 1", 0);
            var objects = new[]
            {
                project.Model.AddObject(ObjectTypes.Wall, "Стена 200", level.Id),
                project.Model.AddObject(ObjectTypes.Wall, "Стена 300", level.Id),
                project.Model.AddObject(ObjectTypes.Column, "Колонна 400x400", level.Id),
            };

            var markId = Guid.NewGuid();
            var properties = project.PropertyManager;
            properties.RegisterProperty2(markId, properties.CreatePropertyDescription("Марка", PropertyType.PropertyType_String));
            properties.AssignPropertyToType(markId, ObjectTypes.Wall);
            properties.AssignPropertyToType(markId, ObjectTypes.Column);

            foreach (var modelObject in objects)
            {
                modelObject.Quantities.Add(QuantityIds.NominalLength, QuantityType.QuantityType_Length, 3 * modelObject.Id);
                modelObject.Quantities.Add(QuantityIds.NetVolume, QuantityType.QuantityType_Volume, 0.5 * modelObject.Id);
                modelObject.GetProperties().Get(markId).SetStringValue("М-" + modelObject.Id);
                Console.WriteLine($"{modelObject.Id}: {modelObject.Name} {modelObject.UniqueIdS}");
            }
            return project;
        }

        /// <summary>
        /// Loads the plug-in and initializes it with its folder, as Renga does after reading the
        /// manifest.
        /// </summary>
        private static IPlugin StartPlugin()
        {
            IPlugin plugin = new Plugin5d();
            plugin.Initialize(Path.GetDirectoryName(typeof(Plugin5d).Assembly.Location));
            return plugin;
        }
    }
}
