/*
 * Stores each model object's norm list as XML text in its internal 5D data property, and keeps a
 * separate classification string beside it. HasNorms only checks that the text exists and is not
 * blank. GetNorms parses the text into NormsElementProxy items and wraps them in
 * NormsElementProxyEx. SaveNorms serializes the list back, and RemoveNorms blanks the text.
 * Because of this, an empty string is the shared "no norms" state that all four methods agree on.
 * GetMaterialParameter turns the object's material into a 5D parameter, checking for a single
 * material before a layered one.
 */
using System.Collections.Generic;

using Gektor.Common.Xml;
using Gektor.Common5d.Norms;

using Renga5dPlugin.Norms;
using Renga5dPlugin.Properties5d;

using Serilog;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  public static class IModelObjectExtensions
  {
    #region Norms

    /// <summary>
    /// Returns false for a null object and for levels. It does not parse the XML, so a true result
    /// can still be followed by a null from GetNorms if the stored text does not deserialize.
    /// </summary>
    public static bool HasNorms(this IModelObject modelObject)
    {
      if (modelObject == null)
      {
        return false;
      }

      // Исключаем уровни
      if (modelObject.ObjectType == ObjectTypes.Level)
      {
        return false;
      }

      var propertyContainer = modelObject.GetProperties();
      return propertyContainer.Contains(Property5dIds.Internal5dData) &&
             !string.IsNullOrWhiteSpace(propertyContainer.Get(Property5dIds.Internal5dData).GetStringValue());
    }

    /// <summary>
    /// Returns null when the property is absent or blank, when deserialization yields null, or when
    /// anything throws. Exceptions are logged and not rethrown. A null object also fails inside the
    /// try, so it comes back as null with an error logged. Unlike HasNorms, this method does not
    /// skip levels.
    /// </summary>
    public static NormsElementProxyEx GetNorms(this IModelObject modelObject)
    {
      try
      {
        var propertyContainer = modelObject.GetProperties();
        if (propertyContainer.Contains(Property5dIds.Internal5dData))
        {
          var str = propertyContainer.Get(Property5dIds.Internal5dData).GetStringValue();
          if (!string.IsNullOrWhiteSpace(str))
          {
            var normsElementProxies = XmlUtils.DeserializeFromXml<List<NormsElementProxy>>(str);
            if (normsElementProxies != null)
            {
              return new NormsElementProxyEx(normsElementProxies);
            }
          }
        }
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Ошибка получения норм из объекта");
      }

      return null;
    }

    public static bool SaveNorms(this IModelObject modelObject, NormsElementProxyEx elementProxy)
    {
      // A null proxy passes a null list on, and the overload below turns that into clearing the
      // data.
      return SaveNorms(modelObject, elementProxy?.Elements);
    }

    /// <summary>
    /// A null or empty list is written as an empty string rather than as an empty XML list, so
    /// HasNorms then reports no norms. If the property cannot be fetched or written, the failure is
    /// logged and false is returned.
    /// </summary>
    public static bool SaveNorms(this IModelObject modelObject, List<NormsElementProxy> norms)
    {
      try
      {
        var data = norms?.Count > 0 ? XmlUtils.SerializeToXml(norms) : string.Empty;
        modelObject.GetProperties().Get(Property5dIds.Internal5dData).SetStringValue(data);
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Ошибка сохранения норм в объекте");
        return false;
      }

      return true;
    }

    public static bool RemoveNorms(this IModelObject modelObject)
    {
      try
      {
        // A missing property is skipped by the null-conditional and still counts as success.
        modelObject.GetProperties().Get(Property5dIds.Internal5dData)?.SetStringValue(string.Empty);
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Ошибка удаления норм из объекте");
        return false;
      }

      return true;
    }

    #endregion

    #region Classification

    /// <summary>
    /// Returns null when the object has no classification property.
    /// </summary>
    public static string GetClassification5d(this IModelObject modelObject)
    {
      return modelObject.GetProperties().Get(Property5dIds.Classification)?.GetStringValue();
    }

    /// <summary>
    /// Unlike the norms setter, a missing property is reported with its own log message. Both that
    /// case and a throwing setter give false.
    /// </summary>
    public static bool SaveClassificationProperty(this IModelObject modelObject, string parameterValue)
    {
      var result = false;
      try
      {
        var setsProperty = modelObject.GetProperties().Get(Property5dIds.Classification);
        if (setsProperty != null)
        {
          setsProperty.SetStringValue(parameterValue);
          result = true;
        }
        else
        {
          Log.Error($"Не найдено свойство набора норм для объекта типа {modelObject.ObjectType}!");
        }
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Ошибка сохранения набора норм в объекте");
      }

      return result;
    }

    public static bool RemoveClassificationProperty(this IModelObject modelObject)
    {
      try
      {
        modelObject.GetProperties().Get(Property5dIds.Classification)?.SetStringValue(string.Empty);
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Ошибка удаления набора норм для объекте");
        return false;
      }

      return true;
    }

    #endregion

    /// <summary>
    /// Returns null and a base layer index of -1 when the object has neither kind of material. A
    /// single material wins over a layered one. In the layered case the index is set from the
    /// material even if GetStructureParameter returns null because there are no layers. For
    /// example, a wall with a layered material whose base layer is 1 returns index 1 and the
    /// structure parameter.
    /// </summary>
    public static Parameter GetMaterialParameter(this IModelObject modelObject, IProject project, out int baseLayerIndex)
    {
      baseLayerIndex = -1;
      if (modelObject is IObjectWithMaterial objectWithMaterial &&
          objectWithMaterial.HasMaterial())
      {
        var material = project.MaterialManager.GetMaterial(objectWithMaterial.MaterialId);
        return material.ToParameter5d();
      }

      if (modelObject is IObjectWithLayeredMaterial layeredMaterialObject &&
          layeredMaterialObject.HasLayeredMaterial())
      {
        var layeredMaterial = project.LayeredMaterialManager.GetLayeredMaterial(layeredMaterialObject.LayeredMaterialId);
        if (layeredMaterial != null)
        {
          baseLayerIndex = layeredMaterial.BaseLayerIndex;
          return layeredMaterialObject.GetStructureParameter(project);
        }
      }

      return null;
    }
  }
}
