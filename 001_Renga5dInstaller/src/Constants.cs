/*
 * Shared settings: the product display name, the minimum supported Renga version, and the manifest
 * file name.
 */
namespace Renga5dInstaller
{
  internal static class Constants
  {
    public static string ProductName => "5D Смета";

    public static int MinVersionMajor => 5;
    public static int MinVersionMinor => 12;

    public static string ManifestFileName = "Renga5dPlugin.rndesc";
  }
}
