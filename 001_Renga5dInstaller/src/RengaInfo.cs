/*
 * Describes one installed Renga edition: name, version and manifest target path.
 */
namespace Renga5dInstaller
{
  public class RengaInfo
  {
    public string Name { get; set; }
    public int VersionMajor { get; set; }
    public int VersionMinor { get; set; }
    public string TargetManifestPath { get; set; }
  }
}
