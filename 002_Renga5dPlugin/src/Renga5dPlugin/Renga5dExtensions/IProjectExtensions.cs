/*
 * Works on project-wide 5D data. It scans model objects for their norms state, and it reads and
 * writes project-info properties: the norm base, two dates, the estimate sections XML, and an XML
 * list of cost property GUIDs. Each writer registers a missing property through PropertiesService
 * and writes it inside a project operation. The operation is started first and then either applied
 * or rolled back. WritePropertyRaw turns write exceptions into false so that callers can combine
 * several results before deciding whether to apply.
 */
using System.Collections.Generic;
using System.Linq;

using Gektor.Common.Xml;
using Gektor.Common5d.Norms;

using Renga5dPlugin.Norms;
using Renga5dPlugin.Properties5d;

using Serilog;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  public static class IProjectExtensions
  {
    #region Norms

    /// <summary>
    /// Walks every model object by index. IsIgnored is read only after HasNorms is true, so objects
    /// without stored text are never parsed. Ignored objects are left out unless includeIgnored is
    /// set.
    /// </summary>
    public static List<int> GetWithNorms(this IProject project, bool includeIgnored = false)
    {
      var modelObjectIds = new List<int>();
      var modelObjects = project.Model.GetObjects();
      for (var modelObjectIndex = 0; modelObjectIndex < modelObjects.Count; modelObjectIndex++)
      {
        var modelObject = modelObjects.GetByIndex(modelObjectIndex);
        if (modelObject.HasNorms() &&
            (includeIgnored || !modelObject.GetNorms().IsIgnored))
        {
          modelObjectIds.Add(modelObject.Id);
        }
      }

      return modelObjectIds;
    }

    /// <summary>
    /// Keeps the order and any repeats of selectedIds. Ids the model does not know are skipped.
    /// Throws on a null sequence.
    /// </summary>
    public static List<int> GetWithNorms(this IProject project, IEnumerable<int> selectedIds,
                                         bool includeIgnored = false)
    {
      if (selectedIds == null)
      {
        throw new System.ArgumentNullException(nameof(selectedIds));
      }

      var modelObjectIds = new List<int>();
      var modelObjects = project.Model.GetObjects();
      foreach (var selectedId in selectedIds)
      {
        var modelObject = modelObjects.GetById(selectedId);
        if (modelObject != null &&
            modelObject.HasNorms() &&
            (includeIgnored || !modelObject.GetNorms().IsIgnored))
        {
          modelObjectIds.Add(selectedId);
        }
      }

      return modelObjectIds;
    }

    /// <summary>
    /// For an unknown id, GetById gives null. The GetNorms extension then fails inside its own try,
    /// logs an error, and returns null, so the id is skipped. Levels are not filtered out here.
    /// </summary>
    public static List<NormsElementProxyEx> GetNorms(this IProject project, IEnumerable<int> selectedIds,
                                                     bool includeIgnored = false)
    {
      if (selectedIds == null)
      {
        throw new System.ArgumentNullException(nameof(selectedIds));
      }

      var result = new List<NormsElementProxyEx>();

      var modelObjects = project.Model.GetObjects();
      foreach (var selectedId in selectedIds)
      {
        var normsElementProxyEx = modelObjects.GetById(selectedId).GetNorms();
        if (normsElementProxyEx != null &&
            (includeIgnored || !normsElementProxyEx.IsIgnored))
        {
          result.Add(normsElementProxyEx);
        }
      }

      return result;
    }

    /// <summary>
    /// Levels always land in this list, because HasNorms returns false for them.
    /// </summary>
    public static List<int> GetWithoutNorms(this IProject project)
    {
      var modelObjectIds = new List<int>();
      var modelObjects = project.Model.GetObjects();
      for (var modelObjectIndex = 0; modelObjectIndex < modelObjects.Count; modelObjectIndex++)
      {
        var modelObject = modelObjects.GetByIndex(modelObjectIndex);
        if (!modelObject.HasNorms())
        {
          modelObjectIds.Add(modelObject.Id);
        }
      }

      return modelObjectIds;
    }

    public static List<int> GetExcluded(this IProject project)
    {
      var modelObjectIds = new List<int>();
      var modelObjects = project.Model.GetObjects();
      for (var modelObjectIndex = 0; modelObjectIndex < modelObjects.Count; modelObjectIndex++)
      {
        var modelObject = modelObjects.GetByIndex(modelObjectIndex);
        // An object with no readable norms yields null, and the null-coalescing turns that into
        // "not excluded".
        if (modelObject.GetNorms()?.IsIgnored ?? false)
        {
          modelObjectIds.Add(modelObject.Id);
        }
      }

      return modelObjectIds;
    }

    #endregion

    #region Project5dProperty

    /// <summary>
    /// Registration is done by PropertiesService for the project entity type. The caller must later
    /// fetch the project properties to write a value.
    /// </summary>
    public static void AddProjectProperty(this IProject project, string name, System.Guid propertyGuid)
    {
      PropertiesService.AddPropertyToType(project, name, propertyGuid, EntityTypes.Project);
    }

    public static bool HasProjectProperty(this IProject project, System.Guid propertyGuid)
    {
      return project.ProjectInfo.GetProperties().Contains(propertyGuid);
    }

    /// <summary>
    /// Returns null when the property is not registered. Otherwise the value is read through the
    /// IProperty conversion, so its type depends on the property type.
    /// </summary>
    public static object GetProjectPropertyValue(this IProject project, System.Guid propertyGuid)
    {
      var property = project.ProjectInfo.GetProperties().Get(propertyGuid);
      return property?.GetPropertyValue();
    }

    /// <summary>
    /// Суперметод чтения структуры сметы
    /// </summary>
    private static List<Section> GetNormSections(IProject project)
    {
      // A non-string property value becomes null through the "as" cast. Deserialization errors are
      // not caught here and reach the caller of GetMetaData5d.
      var propertyValue = GetProjectPropertyValue(project, Property5dIds.Sections) as string;

      if (!string.IsNullOrWhiteSpace(propertyValue))
      {
        return XmlUtils.DeserializeFromXml<List<Section>>(propertyValue);
      }

      return null;
    }

    /// <summary>
    /// Суперметод перезаписи значения существующего свойства проекта
    /// </summary>
    public static bool SetProjectPropertyValue(this IProject project, System.Guid propertyGuid, string propertyValue)
    {
      // Only overwrites a property that already exists. A missing one returns false without
      // starting an operation.
      var propertyContainer = project.ProjectInfo.GetProperties();
      if (!propertyContainer.Contains(propertyGuid))
      {
        return false;
      }

      var operation = project.CreateOperation();
      operation.Start();

      var success = WritePropertyRaw(propertyContainer, propertyGuid, propertyValue);

      if (success)
      {
        operation.Apply();
        return success;
      }

      operation.Rollback();
      return success;
    }

    /// <summary>
    /// Суперметод чтения метаданных норм
    /// </summary>
    public static NormsMetaData GetMetaData5d(this IProject project)
    {
      // Any missing or non-string property leaves its field null. Sections stay null when no
      // sections XML is stored.
      return new NormsMetaData
      {
        DocumentId = project.ProjectInfo.UniqueIdS,
        NormBase = GetProjectPropertyValue(project, Property5dIds.NormBase) as string,
        BaseDate = GetProjectPropertyValue(project, Property5dIds.BaseDate) as string,
        PriceDate = GetProjectPropertyValue(project, Property5dIds.PriceDate) as string,
        Sections = GetNormSections(project),
      };
    }


    /// <summary>
    /// Суперметод удаления свойств с метаданными норм
    /// </summary>
    public static bool RemoveMetadata5d(this IProject project)
    {
      // Unregisters the norm base and the two date properties, but leaves the sections property.
      // If one call throws, the ones after it are not attempted and false is returned.
      try
      {
        project.PropertyManager.UnregisterProperty(Property5dIds.NormBase);
        project.PropertyManager.UnregisterProperty(Property5dIds.BaseDate);
        project.PropertyManager.UnregisterProperty(Property5dIds.PriceDate);
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Failed to remove 5D metadata");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Суперметод записи метаданных норм
    /// </summary>
    public static bool WriteMetaData5d(this IProject project, NormsMetaData metaData)
    {
      // The container is fetched before the operation starts. It is then checked for each property
      // and written to after any registration made inside the operation.
      var propertyContainer = project.ProjectInfo.GetProperties();
      var operation = project.CreateOperation();
      operation.Start();

      try
      {
        if (!propertyContainer.Contains(Property5dIds.NormBase))
        {
          project.AddProjectProperty("5D: Справочник норм", Property5dIds.NormBase);
        }

        // A failed write rolls the operation back and gives false.
        var written = WritePropertyRaw(propertyContainer, Property5dIds.NormBase, metaData.NormBase);

        if (!propertyContainer.Contains(Property5dIds.BaseDate))
        {
          project.AddProjectProperty("5D: Дата НСБ", Property5dIds.BaseDate);
        }

        // The non-short-circuit "&=" still performs every later write after an earlier one fails.
        // The single combined result then decides rollback.
        written &= WritePropertyRaw(propertyContainer, Property5dIds.BaseDate, metaData.BaseDate);

        if (!propertyContainer.Contains(Property5dIds.PriceDate))
        {
          project.AddProjectProperty("5D: Дата цен", Property5dIds.PriceDate);
        }

        written &= WritePropertyRaw(propertyContainer, Property5dIds.PriceDate, metaData.PriceDate);

        // Sections are written only when there is at least one. For a null or empty list, any
        // sections XML already stored is left unchanged.
        if (metaData.Sections?.Count > 0)
        {
          var sectionsXml = XmlUtils.SerializeToXml(metaData.Sections);
          if (!propertyContainer.Contains(Property5dIds.Sections))
          {
            project.AddProjectProperty("5D Смета: Структура сметы", Property5dIds.Sections);
          }

          written &= WritePropertyRaw(propertyContainer, Property5dIds.Sections, sectionsXml);
        }

        if (!written)
        {
          operation.Rollback();
          return false;
        }

        operation.Apply();
      }
      catch (System.Exception e)
      {
        Log.Error(e, "Failed to write metadata");
        operation.Rollback();
        return false;

      }

      return true;
    }

    #endregion

    #region Costs

    /// <summary>
    /// True only for non-blank stored XML. It does not check that the text parses.
    /// </summary>
    public static bool HasCosts(this IProject project)
    {
      var data = GetProjectPropertyValue(project, Property5dIds.InternalCostsData) as string;
      return !string.IsNullOrWhiteSpace(data);
    }

    public static List<System.Guid> GetCostPropertyIds(this IProject project)
    {
      // The "as" cast makes a missing or non-string property give an empty list. Any other text is
      // handed to the deserializer.
      var data = GetProjectPropertyValue(project, Property5dIds.InternalCostsData) as string;
      return data == null
        ? new List<System.Guid>()
        : XmlUtils.DeserializeFromXml<List<System.Guid>>(data);
    }
      
    /// <summary>
    /// Maps each cost property's display name to its id. Ids whose description cannot be found are
    /// dropped. When two ids share a name, the first is kept and each later one is logged.
    /// </summary>
    public static Dictionary<string, System.Guid> GetCostProperties(this IProject project)
    {
      var result = new Dictionary<string, System.Guid>();
      var propertyIds = project.GetCostPropertyIds();
      if (propertyIds != null)
      {
        foreach (var propertyId in propertyIds)
        {
          var propertyDescription = project.PropertyManager.GetPropertyDescription2(propertyId);
          if (propertyDescription != null)
          {
            if (result.ContainsKey(propertyDescription.Name))
            {
              Log.Error($"Duplication of cost property {propertyDescription.Name}");
            }
            else
            {
              result.Add(propertyDescription.Name, propertyId);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Errors are rolled back and give false; exceptions are logged.
    /// </summary>
    public static bool SetCostsPropertyIds(this IProject project, List<System.Guid> propertyIds)
    {
      var propertyContainer = project.ProjectInfo.GetProperties();
      var operation = project.CreateOperation();
      operation.Start();
      try
      {
        // The XML of the whole list replaces whatever id list was stored before.
        var data = XmlUtils.SerializeToXml(propertyIds);
        if (!propertyContainer.Contains(Property5dIds.InternalCostsData))
        {
          project.AddProjectProperty("5D Смета: Сметные показатели", Property5dIds.InternalCostsData);
        }

        if (!WritePropertyRaw(propertyContainer, Property5dIds.InternalCostsData, data))
        {
          operation.Rollback();
          return false;
        }

        operation.Apply();
      }
      catch (System.Exception e)
      {
        Log.Error(e, "Failed to write cost ids");
        operation.Rollback();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns false when no cost ids are recorded, even though nothing failed. Otherwise it
    /// unregisters every recorded property. Then it either unregisters the internal list property
    /// itself, or blanks its text and returns that write's result.
    /// </summary>
    public static bool RemoveCostsProperties(this IProject project, bool removeInternalData)
    {
      try
      {
        var propertyIds = project.GetCostPropertyIds();
        if (propertyIds == null || !propertyIds.Any())
        {
          return false;
        }

        foreach (var propertyId in propertyIds)
        {
          project.PropertyManager.UnregisterProperty(propertyId);
        }

        if (removeInternalData)
        {
          project.PropertyManager.UnregisterProperty(Property5dIds.InternalCostsData); 
        }
        else
        {
          return WritePropertyRaw(project.ProjectInfo.GetProperties(), Property5dIds.InternalCostsData, string.Empty);
        }
      }
      catch (System.Exception exception)
      {
        Log.Error(exception, "Failed to remove 5D metadata");
        return false;
      }

      return true;
    }

    #endregion

    #region Common

    /// <summary>
    /// A property that cannot be fetched or written gives false instead of throwing. A null value
    /// is stored as an empty string.
    /// </summary>
    private static bool WritePropertyRaw(IPropertyContainer propertyContainer, System.Guid propertyGuid,
                                        string propertyValue)
    {
      try
      {
        propertyContainer.Get(propertyGuid).SetStringValue(propertyValue ?? string.Empty);
        return true;
      }
      catch (System.Exception)
      {
        return false;
      }
    }

    #endregion
  }
}
