/*
 * Holds integer help topic identifiers as public static fields, not constants, so their values can
 * be reassigned at run time.
 */
namespace Renga5dPlugin.Help
{
    public static class Topics
    {
        public static int Hlp_PluginRenga = 302;
        public static int Hlp_PluginRenga_Norms = 304;
        public static int Hlp_PluginRenga_PanelNorms = 257;
        public static int Hlp_PluginRenga_Selection = 305;
        public static int Hlp_PluginRenga_Costs = 307;
        public static int Hlp_PluginRenga_Service = 308;

        public static int Hlp_PluginNanoCAD_Specif = 296;
    }
}
