// Stand-in for the external estimating module that "Назначить нормы" starts with
// <xml file name> <window handle> Renga. It assigns no norms: it reads the 5D XML from the
// exchange folder, marks it OutputSent, writes it back and exits, so the plug-in's import on exit
// runs.
using System.IO;
using Gektor.Common5d;
using Gektor.Common5d.Norms;
using Gektor.Common5d.Utils;

namespace NormsModule
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var filePath = Path.Combine(RegistryTools.GetTempPathFromRegistry(), args[0]);
            var doc = Xml5dInterop.LoadXml5D(filePath);
            if (doc == null)
                return 1;

            doc.Status = DocumentStatus.OutputSent;
            return Xml5dInterop.SaveToXml5D(doc, filePath) ? 0 : 1;
        }
    }
}
