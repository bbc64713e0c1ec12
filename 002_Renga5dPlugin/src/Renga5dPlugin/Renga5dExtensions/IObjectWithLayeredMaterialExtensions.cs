/*
 * Builds 5D layer descriptions for an object with a layered material and wraps them in a
 * structure-type Parameter. Get5dLayers walks the material's layers by index and pairs each one
 * with the object's own layer at the same index. The object's layer supplies geometry quantities,
 * and the material supplies material parameters.
 */
using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
  #region Using Directives

  using System.Collections.Generic;
  using System.Linq;

  using Gektor.Common5d.Norms;

  using Serilog;
  using System.Runtime.ExceptionServices;
  using Renga;

  #endregion

  /// <summary>
  ///   Методы расширений для объекта с многослойным материалом.
  /// </summary>
  public static class IObjectWithLayeredMaterialExtensions
  {
    /// <summary>
    ///   Метод получения параметра конструкции.
    /// </summary>
    public static Parameter GetStructureParameter(this IObjectWithLayeredMaterial objectWithLayeredMaterial, IProject project)
    {
      // Returns null instead of a parameter with an empty Layers list when the object yields no
      // layers.
      var layers = objectWithLayeredMaterial.Get5dLayers(project);
      if (layers.Any())
      {
        var structureParameter = new Parameter
        {
          Name = Constants.STRUCTURE_TYPE,
          Type = Constants.STRUCTURE_TYPE,
          Layers = layers,
        };

        return structureParameter;
      }

      return null;
    }

    /// <summary>
    ///   Метод получения параметров слоистого материала.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    public static List<Layer> Get5dLayers(this IObjectWithLayeredMaterial layeredMaterialObject,
      IProject project)
    {
      // An object without a layered material, or with a material id the project cannot resolve,
      // gets an empty list, not null.
      var layers = new List<Layer>();
      if (!layeredMaterialObject.HasLayeredMaterial())
      {
        return layers;
      }

      var layeredMaterial = project.LayeredMaterialManager.GetLayeredMaterial(layeredMaterialObject.LayeredMaterialId);
      if (layeredMaterial == null)
      {
        return layers;
      }

      var objectLayers = layeredMaterialObject.GetLayers();
      var layeredMaterialLayers = layeredMaterial.Layers;
      // The count is read once before the loop, and the index is shared between the material
      // layers and the object layers.
      for (int layerCount = layeredMaterialLayers.Count, index = 0; index < layerCount; index++)
      {
        var materialLayer = layeredMaterialLayers.Get(index);
        // The layer id is the material layer's numeric id as text. A layer whose material is
        // missing gets an empty material name.
        var layer = new Layer
        {
          LayerId = materialLayer.Id.ToString(),
          Function = string.Empty,
          MaterialName = materialLayer.Material?.Name ?? string.Empty,
          Parameters = new List<Parameter>()
        };

        var objectLayer = objectLayers.Get(index);
        // The HandleProcessCorruptedStateExceptions attribute on this method lets the .NET
        // Framework deliver an AccessViolationException to this catch. Without it, the process
        // would end. When the catch is hit, the layer is still added, carrying only its material
        // parameters.
        try
        {
          var quantities = objectLayer.GetQuantities();
          layer.Parameters.AddRange(quantities.ToParameters5d()); // Quantities первыми идут для более высокого приоритета
        }
        catch (System.AccessViolationException ex)
        {
          Log.Error(ex, "Failed to get layer quantities");
        }

        // The material's own nested parameters are appended after the quantities, not the wrapper
        // parameter itself.
        var parameter = materialLayer.Material?.ToParameter5d();
        if (parameter != null)
        {
          layer.Parameters.AddRange(parameter.Parameters);
        }

        layers.Add(layer);
      }

      return layers;
    }
  }
}
