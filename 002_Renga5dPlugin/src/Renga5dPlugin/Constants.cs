/*
 * Holds the plugin's shared string constants: the product name used as the logger name and as the
 * message box caption, and property value type names. It also holds default unit labels for
 * length, area, volume and mass, and category identifiers for rebar, reinforcement cages and
 * reinforcement meshes.
 */
namespace Renga5dPlugin
{
    public static class Constants
    {
        public static string ProductName { get { return "5D Смета"; } }

        public static string STRUCTURE_TYPE = "Структура";
        public static string LENGTH_TYPE { get { return "Length"; } }
        public static string AREA_TYPE { get { return "Area"; } }
        public static string VOLUME_TYPE { get { return "Volume"; } }
        public static string ANGLE_TYPE { get { return "Angle"; } }
        public static string MASS_TYPE { get { return "Mass"; } }
        public static string TEXT_TYPE { get { return "Text"; } }
        public static string NUMBER_TYPE { get { return "Number"; } }
        public static string BOOLEAN_TYPE { get { return "YesNo"; } }
        public static string MATERIAL_TYPE { get { return "Material"; } }

        public static string LENGTH_DEFAULT_UNIT = "м";
        public static string AREA_DEFAULT_UNIT = "м2";
        public static string VOLUME_DEFAULT_UNIT = "м3";
        public static string MASS_DEFAULT_UNIT = "т";

        /// <summary>
        /// Category identifiers are kept as GUID strings.
        /// </summary>
        public static string REBAR_CATEGORY_ID { get { return "B5DBAFCC-BEE1-4EC4-AC71-AA8DB071C7C8"; } }
		public static string REINF_CAGE_CATEGORY_ID { get { return "12625851-33A7-464A-AF65-7291242B5438"; } }
		public static string REINF_MESH_CATEGORY_ID { get { return "8F441C55-6114-4B40-A4D6-1C547FB76191"; } }
	}
}
