/*
 * One parsed classification line: key, name, optional category number and nesting level.
 */
namespace Renga5dPlugin.ViewModels
{
	public class ClassificationItem
	{
		public string Id { get; set; } = string.Empty;

		public string Name { get; set; } = string.Empty;

		public int CategoryId { get; set; }

		public uint Level { get; set; }
	}
}
