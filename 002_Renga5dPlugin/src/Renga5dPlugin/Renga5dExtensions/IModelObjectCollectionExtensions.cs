using System.Collections.Generic;
using System.Linq;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  public static class IModelObjectCollectionExtensions
  {
    /// <summary>
    /// The distinct norm sets of the objects; an object without one counts as an empty string.
    /// </summary>
    public static List<string> GetClassificatorValuesFromElements(this IModelObjectCollection objects, IEnumerable<int> ids)
    {
      return ids.Select(id => objects.GetById(id)?.GetClassification5d() ?? string.Empty).Distinct().ToList();
    }
  }
}
