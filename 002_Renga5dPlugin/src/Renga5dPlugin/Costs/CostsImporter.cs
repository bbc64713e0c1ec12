/*
 * Reads and writes cost values kept as project properties on Renga model objects. A map from cost
 * name to property Guid is loaded from the project in the constructor and shared by every method.
 * Import adds new names to the map, Replace mode clears it, and the import writes the map's Guids
 * back to the project at the end. Reading turns each known property with a positive number or
 * non-blank text into a Cost. Clearing sets doubles to zero and strings to empty instead of
 * deleting properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gektor.Common.Interfaces;
using Gektor.Common5d.Costs;
using Gektor.Common5d.Costs.ErrorHandling;
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Serilog;
using MessageBox = System.Windows.MessageBox;

namespace Renga5dPlugin.Costs
{
    class CostsImporter
    {
        private readonly IProject _project;

        /// <summary>
        /// Maps a cost display name to its property Guid. RetrieveParameterGuid adds to it during
        /// import and Replace-mode import clears it, so every lookup here sees only the names it
        /// currently holds.
        /// </summary>
        private Dictionary<string, Guid> _paramNames;

        public CostsImporter(IProject project)
        {
            _project = project;
            _paramNames = _project.GetCostProperties();
        }

        public CostErrorDetails ImportCosts(Constructions constructions, CostsUpdateMode updateMode, IProgressIndicator progressIndicator)
        {
            CostErrorDetails errorDetails = new CostErrorDetails();
            bool costsApplied = false;
            Log.Information("Старт импорта сметных показателей");
            try
            {
                // Replace mode removes the project's cost properties and empties the map first, so
                // every cost name in the input registers a new property Guid.
                if (updateMode == CostsUpdateMode.Replace)
                {
                    _project.RemoveCostsProperties(false);
                    _paramNames.Clear();
                }
                IModelObjectCollection modelObjects = _project.Model.GetObjects();
                // Each construction has one of three outcomes. An unresolved unique id goes to
                // NotFoundElements. A construction with costs has them applied. A construction
                // without costs, outside Merge mode, is listed in ElementsWithoutCosts and
                // cleared, but only when the object currently holds no cost values.
                foreach (Construction cons in constructions.ConstructionsList)
                {
                    progressIndicator?.UpdateProgress();

                    int id = _project.Model.GetIdFromUniqueIdS(cons.Id);
                    IModelObject iModelObj = modelObjects.GetById(id);

                    if (iModelObj == null)
                    {
                        errorDetails.NotFoundElements.Add(new CostErrorInfo()
                        {
                            ID = cons.Id
                        });
                        continue;
                    }
                    if (cons.Costs.Any())
                    {
                        ApplyCosts(iModelObj, cons.Costs, updateMode, ref errorDetails);
                        if (!costsApplied)
                            costsApplied = true;
                    }
                    else if (updateMode != CostsUpdateMode.Merge && !GetCosts(iModelObj).Costs.Any())
                    {
                        errorDetails.ElementsWithoutCosts.Add(new CostErrorInfo()
                        {
                            ID = cons.Id
                        });
                        RemoveCosts(iModelObj);
                    }
                }
                // This is true when no construction carried costs, and that includes an empty
                // construction list.
                errorDetails.NoCostsApplied = !costsApplied;
                // The Guids saved here include names registered during this import. A failed save
                // becomes an exception, which the handler below reports in a message box before
                // returning null.
                if (!_project.SetCostsPropertyIds(_paramNames.Values.ToList()))
                    throw new Exception("не удалось сохранить список сметных показателей");
            }
            catch (OperationCanceledException)
            {
                // Cancellation returns null without a message, and the finally block still
                // finishes the progress indicator.
                return null;
            }
            catch (Exception e)
            {
                progressIndicator?.Finish();
                MessageBox.Show("Ошибка при импорте данных из Costs XML: " + e.Message, Constants.ProductName);
                return null;
            }
            finally
            {
                progressIndicator?.Finish();
            }
            return errorDetails;
        }

        /// <summary>
        /// Clears cost values on the selected objects. An id with no object gives null, which the
        /// private overload ignores.
        /// </summary>
        public Command5dResult RemoveCosts(List<int> selectedIds, IProgressIndicator progressIndicator)
        {
            try
            {
                IModelObjectCollection modelObjects = _project.Model.GetObjects();
                foreach (int id in selectedIds)
                {
                    RemoveCosts(modelObjects.GetById(id));
                    progressIndicator.UpdateProgress();
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation and other errors map to different Command5dResult values, so the
                // caller can tell them apart.
                return Command5dResult.Cancelled;
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to remove costs");
                return Command5dResult.Failed;
            }
            finally
            {
                progressIndicator?.Finish();
            }
            return Command5dResult.Succeeded;
        }

        /// <summary>
        /// Removes the cost properties through RemoveCostsProperties(true). Unlike Replace-mode
        /// import, it leaves _paramNames as it is.
        /// </summary>
        public Command5dResult RemoveAllCosts()
        {
            try
            {
                _project.RemoveCostsProperties(true);
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to remove costs");
                return Command5dResult.Failed;
            }
            return Command5dResult.Succeeded;
        }

        /// <summary>
        /// This is a lazy iterator: nothing runs until it is enumerated. It yields one Construction
        /// for each selected object that has at least one stored cost value, and ids without an
        /// object are logged and skipped.
        /// </summary>
        public IEnumerable<Construction> GetCosts(List<int> selectedIds)
        {
            var modelObjects = _project.Model.GetObjects();
            foreach (var id in selectedIds)
            {
                IModelObject modelObj = modelObjects.GetById(id);
                if (modelObj == null)
                {
                    Log.Error($"Не удалось получить объект c id: {id}");
                    continue;
                }

                IPropertyContainer props = modelObj.GetProperties();
                // This cheap check for any known property comes before building the full
                // Construction.
                if (_paramNames.Values.Any(i => props.Contains(i)))
                {
                    var cost = GetCosts(modelObj);
                    if (cost.Costs.Any())
                        yield return cost;
                }
            }
        }

        /// <summary>
        /// Does the same as the selection overload, but walks every model object by index.
        /// </summary>
        public IEnumerable<Construction> GetAllCosts()
        {
            var modelObjects = _project.Model.GetObjects();
            for (int i = 0; i < modelObjects.Count; i++)
            {
                IModelObject modelObj = modelObjects.GetByIndex(i);
                IPropertyContainer props = modelObj.GetProperties();
                if (_paramNames.Values.Any(id => props.Contains(id)))
                {
                    var cost = GetCosts(modelObj);
                    if (cost.Costs.Any())
                        yield return cost;
                }
            }
        }

        /// <summary>
        /// Only properties listed in _paramNames are read. A double property becomes a Number cost
        /// and any other type becomes Text, with both Name and DisplayName taken from the property
        /// name. The result can hold an empty Costs list, and it is null only for a null object.
        /// </summary>
        private Construction GetCosts(IModelObject modelObject)
        {
            if (modelObject == null) return null;
            IPropertyContainer properties = modelObject.GetProperties();
            List<Cost> typedCosts = new List<Cost>();
            foreach (KeyValuePair<string, Guid> kvp in _paramNames)
            {
                IProperty prop = properties.Get(kvp.Value);
                if (prop != null)
                {
                    CostType type = prop.Type == PropertyType.PropertyType_Double ? CostType.Number : CostType.Text;
                    // A Number is kept when its value is above zero. Either type is also kept when
                    // GetStringValue returns non-blank text.
                    if ((type == CostType.Number && prop.GetDoubleValue() > 0) || !string.IsNullOrWhiteSpace(prop.GetStringValue()))
                    {
                        // A number is stored as text through double.ToString(), which uses the
                        // current culture; for example, 12.5 can become "12,5".
                        string value = type == CostType.Number ? prop.GetDoubleValue().ToString() : prop.GetStringValue();
                        typedCosts.Add(new Cost
                        {
                            Name = prop.Name,
                            DisplayName = prop.Name,
                            Value = value,
                            Type = type
                        });
                    }
                }
            }
            return new Construction { Id = modelObject.UniqueIdS, Costs = typedCosts };
        }

        /// <summary>
        /// Resets rather than deletes: a double property is set to 0 and any other type to an empty
        /// string. Objects with none of the known properties are left untouched.
        /// </summary>
        private void RemoveCosts(IModelObject modelObject)
        {
            if (modelObject == null) return;

            IPropertyContainer properties = modelObject.GetProperties();
            if (_paramNames.Values.Any(i => properties.Contains(i)))
            {
                foreach (var item in _paramNames.Values)
                {
                    IProperty prop = properties.Get(item);
                    if (prop != null)
                    {
                        if (prop.Type == PropertyType.PropertyType_Double)
                            prop.SetDoubleValue(0);
                        else
                            prop.SetStringValue(string.Empty);
                    }
                }
            }
        }

        private void ApplyCosts(IModelObject modelObject, List<Cost> costs, CostsUpdateMode updateMode, ref CostErrorDetails errorDetails)
        {
            // Name is set to DisplayName so that incoming costs use the same naming as costs read
            // back by GetCosts, whose Name is the property name registered from the DisplayName.
            costs.ForEach(c => c.Name = c.DisplayName);

            var elementTypedCosts = new Construction { Costs = costs };
            if (updateMode == CostsUpdateMode.Merge) // should merge
            {
                Construction cost = GetCosts(modelObject);
                // In Merge mode, the object's current costs are combined with the incoming ones
                // through Construction's + operator before writing.
                elementTypedCosts += cost;
            }
            else
            {
                // In other modes the object's existing values are cleared first, so a cost missing
                // from the input ends up as zero or empty.
                RemoveCosts(modelObject);
            }

            ApplyCostsParameters(modelObject, elementTypedCosts.Costs, ref errorDetails);
        }

        /// <summary>
        /// For each cost, the Guid is resolved or registered and the property is attached to the
        /// object's type if needed. The value is then written according to the property type. A
        /// problem with one cost is recorded in errorDetails and the loop moves on to the next
        /// cost.
        /// </summary>
        private void ApplyCostsParameters(IModelObject modelObject, List<Cost> costs, ref CostErrorDetails errorDetails)
        {
            foreach (Cost cost in costs)
            {
                try
                {
                    Guid pId = RetrieveParameterGuid(cost);
                    if (pId == Guid.Empty)
                        continue;
                    if (!PropertiesService.IsPropertyAssignedToType(_project, pId, modelObject.ObjectType))
                    {
                        PropertiesService.AddPropertyToType(_project, cost.DisplayName, pId, modelObject.ObjectType);
                    }
                    IProperty prop = modelObject.GetProperties().Get(pId);
                    if (prop.Type == PropertyType.PropertyType_Double)
                    {
                        prop.SetDoubleValue(cost.GetDoubleValue());
                    }
                    else if (prop.Type == PropertyType.PropertyType_String)
                    {
                        prop.SetStringValue(cost.Value);
                    }
                    else
                    {
                        string message = $"Невозможно установить сметные показатели в свойство типа {prop.Type} ";
                        Log.Error(message);
                        // Property types other than double or string are not written and are
                        // reported in FailedToSetCostParams.
                        errorDetails.FailedToSetCostParams.Add(new CostErrorInfo()
                        {
                            ID = modelObject.UniqueIdS,
                            ErrorMessage = message,
                            CostName = cost.DisplayName
                        });
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "Failed to create cost parameter");
                    // Any exception while registering, attaching or setting a property is recorded
                    // in FailedToCreateCostParameter for that object and cost.
                    errorDetails.FailedToCreateCostParameter.Add(new CostErrorInfo()
                    {
                        ID = modelObject.UniqueIdS,
                        ErrorMessage = e.Message,
                        CostName = cost.DisplayName
                    });
                }
            }
        }

        /// <summary>
        /// An unknown display name gets a new random Guid. It is registered as a project property
        /// (numeric when the cost is a Number) and added to the map. For example, two constructions
        /// that both carry "A" register "A" once, and the second reuses that Guid.
        /// </summary>
        private Guid RetrieveParameterGuid(Cost cost)
        {
            Guid pId = Guid.Empty;
            if (_paramNames.ContainsKey(cost.DisplayName))
            {
                pId = _paramNames[cost.DisplayName];
            }
            else
            {
                pId = Guid.NewGuid();
                PropertiesService.RegisterProperty(_project, cost.DisplayName, pId, cost.Type == CostType.Number);
                _paramNames.Add(cost.DisplayName, pId);
            }
            return pId;
        }
    }
}
