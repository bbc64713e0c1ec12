using Gektor.Common.Interfaces;
using Gektor.Common5d.Norms;
using Renga;
using Renga5dPlugin;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Properties5d;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The Renga stand-in keeps one running application, as Renga does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renga5d.Tests
{
    /// <summary>
    /// Builds models on the Renga stand-in the way the plug-in stores its data.
    /// </summary>
    internal static class TestModel
    {
        /// <summary>
        /// Makes the project the running application's current one.
        /// </summary>
        public static Application Open(Project project)
        {
            var app = new Application();
            app.OpenProject(project);
            return app;
        }

        /// <summary>
        /// Registers the norms property on the object type, as import and exclusion do.
        /// </summary>
        public static void AllowNorms(Project project, Guid objectType)
        {
            PropertiesService.AddPropertyToType(project, Constants.ProductName, Property5dIds.Internal5dData, objectType);
        }

        public static NormsElementProxy Proxy(string id, params Norm[] norms)
        {
            return new NormsElementProxy(new Element { Id = id, Norms = norms.ToList(), Parameters = new List<Parameter>() });
        }

        public static Norm Norm(string code) => new Norm { Code = code, Name = "Работа " + code };
    }

    /// <summary>
    /// A progress indicator that records Finish and, once cancelled, throws as the progress dialog does.
    /// </summary>
    internal class Progress : IProgressIndicator
    {
        public bool Cancelled { get; set; }

        public bool Finished { get; private set; }

        public string CurrentProcess { set { } }

        public int MaxValue { set { } }

        public void UpdateProgress()
        {
            if (Cancelled) throw new OperationCanceledException();
        }

        public void ReportProgress(int value, string message)
        {
        }

        public void Finish() => Finished = true;
    }
}
