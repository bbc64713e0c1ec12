/*
 * Converts the quantities present in a container into 5D Parameters, walking
 * TypeUtils.AllQuantities in its order. Each parameter is given the translated text of its entry's
 * value. Quantities with empty values are skipped, as are names already in excludedParamNames, and
 * every kept name is added to that set.
 */
using System.Collections.Generic;

using Gektor.Common5d.Norms;

using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  public static class IQuantityContainerExtension
  {
    #region Methods

    public static List<Parameter> ToParameters5d(this IQuantityContainer quantities,
                                                 HashSet<string> excludedParamNames = null)
    {
      var result = new List<Parameter>();

      foreach (var quantity in TypeUtils.AllQuantities)
      {
        if (!quantities.Contains(quantity.Key))
        {
          continue;
        }

        var parameter = quantities.Get(quantity.Key)
          .ToParameter5d(Plugin5d.Instance.Translator.Translate(quantity.Value));

        if (string.IsNullOrEmpty(parameter?.Value))
        {
          continue;
        }

        // With a shared set, a quantity whose name is already there is dropped, so whichever call
        // fills the set first takes priority.
        if (excludedParamNames?.Contains(parameter.Name) == true)
        {
          continue;
        }

        result.Add(parameter);
        excludedParamNames?.Add(parameter.Name);
      }

      return result;
    }

    #endregion
  }
}
