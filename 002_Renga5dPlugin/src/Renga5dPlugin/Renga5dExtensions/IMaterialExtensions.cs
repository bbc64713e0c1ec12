using Gektor.Common5d.Norms;

using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  using System.Collections.Generic;

  public static class IMaterialExtensions
  {
    /// <summary>
    /// The material parameter: its value is the material's name, and its nested parameters hold
    /// the material's values. A null material gives null.
    /// </summary>
    public static Parameter ToParameter5d(this IMaterial material)
    {
      if (material == null)
      {
        return null;
      }

      return new Parameter
      {
        Name = "Материал",
        Value = material.Name,
        Type = Constants.MATERIAL_TYPE,
        Unit = string.Empty,
        Parameters = new List<Parameter>
        {
          new Parameter
          {
            Name = "Плотность",
            Value = material.Density.ValidateRealValue()?.ToString(),
            Type = Constants.NUMBER_TYPE,
            Unit = "кг/м3",
          },
        },
      };
    }
  }
}
