/*
 * Converts every property in a container to 5D Parameters, skipping the internal norms data,
 * properties with empty values, and names already in existingParamNames. It adds each name it
 * keeps to that set, so one set passed across several calls makes the first property with a given
 * name win. When no set is given, nothing is deduplicated, not even within this container.
 */
using Gektor.Common5d.Norms;

using Renga5dPlugin.Properties5d;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  using System.Collections.Generic;

  public static class IPropertyContainerExtensions
  {
    #region Methods

    public static List<Parameter> ToParameters5d(this IPropertyContainer properties,
                                                 HashSet<string> existingParamNames = null)
    {
      var propertyGuids = properties.GetIds();
      var result = new List<Parameter>();

      for (var propertyGuidsIndex = 0; propertyGuidsIndex < propertyGuids.Count; propertyGuidsIndex++)
      {
        var propertyGuid = propertyGuids.Get(propertyGuidsIndex);
        if (propertyGuid == Property5dIds.Internal5dData)
        {
          continue;
        }

        var parameter = properties.Get(propertyGuid).ToParameter5d();

        if (string.IsNullOrEmpty(parameter?.Value))
        {
          continue;
        }

        if (existingParamNames?.Contains(parameter.Name) == true)
        {
          continue;
        }

        result.Add(parameter);
        existingParamNames?.Add(parameter.Name);
      }

      return result;
    }

    #endregion
  }
}
