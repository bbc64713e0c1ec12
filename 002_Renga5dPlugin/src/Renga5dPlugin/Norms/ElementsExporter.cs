/*
 * Turns a set of Renga model object ids into a 5D document and saves it as 5D XML.
 * ExportElementsTo5dXml offers an estimate number taken from the objects' stored norms, lets the
 * user confirm it, then runs CollectNorms inside a progress dialog and saves the result.
 * CollectNorms turns level objects into Level entries and passes every other object not in a
 * disabled category to ModelObjectToElements5d. That method recurses into assembly members and
 * reinforcement, giving child elements composite ids of the form "parent#child". Parameters are
 * gathered from several sources through one shared name set, and parameters that hold style ids
 * are followed to the style's own parameters instead of being exported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Gektor.Common;
using Gektor.Common.Interfaces;
using Gektor.Common5d;
using Gektor.Common5d.Norms;
using Gektor.Common5d.Norms.Extensions;
using Gektor.Common5d.UI.Views;
using Gektor.CommonUI.Progress;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Settings;
using Renga5dPlugin.Utils;
using Serilog;

namespace Renga5dPlugin.Norms
{
	/// <summary>
	/// Keeps only the application reference; every other collection is built anew on each call.
	/// </summary>
	internal class ElementsExporter
	{
		/// <summary>
		/// Maps parameters whose integer value is a style id to the style type that id belongs to.
		/// For example, a DoorStyleId parameter with value 17 becomes the pair DoorStyle → 17,
		/// which is then looked up in project.DoorStyles.
		/// </summary>
		private static readonly Dictionary<Guid, Guid> _parameterToIdDict = new Dictionary<Guid, Guid>()
		{
			{ ParameterIds.AssemblyId, StyleTypeIds.Assembly },
			{ ParameterIds.AirAccessoryStyleId, StyleTypeIds.DuctAccessoryStyle },
			{ ParameterIds.AirComponentStyleId, StyleTypeIds.DuctFittingStyle },
			{ ParameterIds.AirEquipmentStyleId, StyleTypeIds.MechanicalEquipmentStyle },
			{ ParameterIds.BeamStyleId, StyleTypeIds.BeamStyle },
			{ ParameterIds.ColumnStyleId, StyleTypeIds.ColumnStyle },
			{ ParameterIds.ConductorStyleId, StyleTypeIds.ElectricalConductorStyle },
			{ ParameterIds.DistributionBoardStyleId, StyleTypeIds.ElectricDistributionBoardStyle },
			{ ParameterIds.DoorStyleId, StyleTypeIds.DoorStyle },
			{ ParameterIds.DuctStyleId, StyleTypeIds.DuctStyle },
			{ ParameterIds.LightFixtureStyleId, StyleTypeIds.LightFixtureStyle },
			{ ParameterIds.LineElectricalCircuitStyleId, StyleTypeIds.ElectricCircuitLineStyle },
			{ ParameterIds.MepEquipmentStyleId, StyleTypeIds.EquipmentStyle },
			{ ParameterIds.MepPipeStyleId, StyleTypeIds.PipeStyle },
			{ ParameterIds.MepSystemStyleId, StyleTypeIds.SystemStyle },
			{ ParameterIds.PipeAccessoryStyleId, StyleTypeIds.PipeAccessoryStyle },
			{ ParameterIds.PipeComponentStyleId, StyleTypeIds.PipeFittingStyle },
			{ ParameterIds.PlateProfileStyleId, StyleTypeIds.PlateStyle },
			{ ParameterIds.PlumbingFixtureStyleId, StyleTypeIds.PlumbingFixtureStyle },
			{ ParameterIds.ReinforcementStyleId, StyleTypeIds.ReinforcementStyle },
			{ ParameterIds.WindowStyleId, StyleTypeIds.WindowStyle },
			{ ParameterIds.WiringAccessoryStyleId, StyleTypeIds.WiringAccessoryStyle },
		};

		/// <summary>
		/// These parameters are neither exported nor followed as styles; level and material come
		/// from other paths in ModelObjectToElements5d.
		/// </summary>
		private static readonly HashSet<Guid> _ignoredParameters = new HashSet<Guid>()
		{
			 ParameterIds.LayeredMaterialStyleId,
			 ParameterIds.MaterialStyleId,
			 ParameterIds.LevelId,
			 ParameterIds.CategoryId,
			 ParameterIds.Category,
			 ParameterIds.UniqueId,
		};

		private readonly Application _app;

		public ElementsExporter(Application app)
		{
			_app = app;
		}

		public Command5dResult ExportElementsTo5dXml(IEnumerable<int> currentSelection, string filePathToSave)
		{
            var estimateNos = GetEstimateNos(currentSelection);
            // The number is prefilled only when exactly one distinct non-blank value exists:
            // selections carrying "A", "A" and "B" give two values and so an empty field.
            string estimateNo = estimateNos.Count() == 1 ? estimateNos.First() : string.Empty;
            var estimateNoDialog = new EstimateNoDialog { EstimateNo = estimateNo };
            estimateNoDialog.SetOwner(_app.GetMainWindowHandle());
            bool? isOk = estimateNoDialog.ShowDialog();
            // A dialog result of null counts as not confirmed, just like false.
            if (isOk.GetValueOrDefault() == false) return Command5dResult.Cancelled;

            // The trimmed value may be null or empty; in that case no estimate number is written
            // on the elements.
            estimateNo = estimateNoDialog.EstimateNo?.Trim();

            var res = Command5dResult.Succeeded;
			Document doc5d;
			var progress = new ProgressDialog
			{
				Title = Constants.ProductName,
				CurrentProcess = "Выгрузка в файл 5D XML",
			};
			progress.SetOwner(_app.GetMainWindowHandle());

			try
			{
				doc5d = null;
				// The work starts once the progress dialog has rendered; the handler passes doc5d
				// and res back through the closure, and they are read after ShowDialog returns.
				progress.ContentRendered += (sender, e) =>
				{
					try
					{
						doc5d = CollectNorms(currentSelection.ToList(), estimateNo, progress);
						// A null document means CollectNorms has already logged an error.
						if (doc5d == null) res = Command5dResult.Failed;
					}
					catch (OperationCanceledException)
					{
						// Cancellation from the progress dialog is passed on by CollectNorms; any
						// other error is logged there and turned into a null document.
						res = Command5dResult.Cancelled;
					}
				};
				progress.ShowDialog();
				// The file is written only when collection produced a document; otherwise res
				// keeps the Failed or Cancelled value set by the handler.
				if (doc5d != null)
				{
					progress.CurrentProcess = "Сохранение в файл...";
					// The outcome of the save replaces the Succeeded default.
					res = Xml5dInterop.SaveToXml5D(doc5d, filePathToSave) ? Command5dResult.Succeeded : Command5dResult.Failed;
				}
			}
			catch (Exception e)
			{
				// Errors from the dialogs or from saving end up here and yield Failed; errors
				// raised during collection are handled inside CollectNorms.
				Log.Error(e, "Ошбика выгрузки элементов в файл");
				res = Command5dResult.Failed;
			}

			return res;
		}

		/// <summary>
		/// Builds the 5D document from the given object ids. Cancellation is passed on; on any other
		/// exception it logs and returns null instead of throwing, and the progress indicator is
		/// always finished in the finally block.
		/// </summary>
		public Document CollectNorms(List<int> objectIds, string estimateNo = null, IProgressIndicator progressIndicator = null)
		{
			try
			{
				var doc5d = CreateDocument5d(_app.Project);

				if (progressIndicator != null)
				{
					progressIndicator.ReportProgress(0, "Экспорт элементов...");
					// The maximum equals the number of ids because every loop pass calls
					// UpdateProgress once, including passes for levels and for skipped categories.
					progressIndicator.MaxValue = objectIds.Count;
				}

				var el5ds = new List<Element>();
				var levels5d = new Dictionary<int, Level>();
				// Objects whose type is a key of this dictionary are skipped entirely; level
				// objects are never filtered by it.
				var disabledCategories = XmlSettings.LoadDisabledCategories();

				var objects = _app.Project.Model.GetObjects();
				foreach (int objectId in objectIds)
				{
					var mo = objects.GetById(objectId);
					if (mo.ObjectType == ObjectTypes.Level)
					{
						int levelId = mo.Id;
						// A level may already be present because an earlier element referenced it
						// through its LevelId; the dictionary keeps one Level per id.
						if (!levels5d.ContainsKey(levelId))
						{
							var l = mo as ILevel;
							var l5d = LevelToLevel5d(l, levelId);
							levels5d.Add(levelId, l5d);
						}
					}
					else if (!disabledCategories.ContainsKey(mo.ObjectType))
					{
						// levels5d is shared so that levels referenced by elements are collected
						// even when the level object itself is not among the ids.
						var newEls = ModelObjectToElements5d(mo, estimateNo, ref levels5d);
						if (newEls != null) el5ds.AddRange(newEls);
					}
					progressIndicator?.UpdateProgress();
				}
				doc5d.Elements = el5ds;
				doc5d.Levels = levels5d.Values.ToList();
				return doc5d;
			}
			catch (OperationCanceledException)
			{
				throw;
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Ошибка при сборе информации из модели");
				return null;
			}
			finally
			{
				progressIndicator?.Finish();
			}
		}
		/// <summary>
		/// Document fields that are empty in the project metadata are stored as null; the timestamp
		/// uses dots as the time separator as well.
		/// </summary>
		private static Document CreateDocument5d(IProject project)
		{
			var metaData5d = project.GetMetaData5d();
			var creatingApplication = "Renga BIM";
			return new Document()
			{
				Status = DocumentStatus.Merged,
				DateTime = DateTime.Now.ToString("dd.MM.yyyy HH.mm.ss"),
				CreatingApplication = creatingApplication,
				FileName = project.FilePath,
				Id = metaData5d.DocumentId,
				NormBase = string.IsNullOrEmpty(metaData5d.NormBase) ? null : metaData5d.NormBase,
				BaseDate = string.IsNullOrEmpty(metaData5d.BaseDate) ? null : metaData5d.BaseDate,
				PriceDate = string.IsNullOrEmpty(metaData5d.PriceDate) ? null : metaData5d.PriceDate,
				Sections = metaData5d.Sections
			};
		}

		private ILevel GetLevel(int id)
		{
			// Returns null when the id does not belong to a level, and the caller then adds no
			// Level.
			return _app.Project.Model.GetObjects().GetById(id) as ILevel;
		}

		/// <summary>
		/// Returns a list whose first entry is the element for modelObject, followed by its
		/// reinforcement elements and the recursively built elements of assembly members; returns
		/// null only for a null object.
		/// </summary>
		private List<Element> ModelObjectToElements5d(IModelObject modelObject, string estimateNo, 
			ref Dictionary<int, Level> levels5d, string parentId = null)
		{
			if (modelObject == null) return null;

			// Ids nest: a member with UniqueIdS "U" inside parent "P" gets "P#U", and its own
			// member "V" gets "P#U#V".
			string concatId = parentId != null ? parentId + "#" : string.Empty;
			var el5d = new Element()
			{
				Id = concatId + modelObject.UniqueIdS,
				ParentId = parentId,
				ParentType = string.IsNullOrEmpty(parentId) ? null : "Assembly",
			};
			var elementsList = new List<Element>() { el5d };
			// Category fields stay unset for object types missing from TypeUtils.AllObjectTypes.
			if (TypeUtils.AllObjectTypes.TryGetValue(modelObject.ObjectType, out var translatableCategoryName))
			{
				el5d.CategoryId = modelObject.ObjectTypeS;
				el5d.CategoryName = Plugin5d.Instance.Translator.Translate(translatableCategoryName);
			}
			el5d.TypeName = modelObject.Name;
			if (modelObject is ILevelObject levelObject)
			{
				var levelId = levelObject.LevelId;
				// LevelId is written even when GetLevel finds no level, so the element can name a
				// level that is missing from Levels.
				if (!levels5d.ContainsKey(levelId))
				{
					var l = GetLevel(levelId);
					if (l != null)
					{
						var l5d = LevelToLevel5d(l, levelId);
						levels5d.Add(levelId, l5d);
					}
				}
				el5d.LevelId = levelId.ToString();
			}

			var parameters5d = new List<Parameter>();
			// This set is shared by the object's parameters, its style's parameters, its
			// quantities and its properties, so the first parameter with a given name wins; the
			// material parameter is added without entering the set.
			var existingParamNames = new HashSet<string>();

			// Пробуем получить материал
			var materialParameter = modelObject.GetMaterialParameter(_app.Project, out int layerIndex);
			if (materialParameter != null)
				parameters5d.Add(materialParameter);

			// Арматура
			if (modelObject is IObjectReinforcementModel reinforcementModel)
			{
				// A layer name is taken only when layerIndex is inside the material's layer list:
				// index 2 with three layers gives the third layer's name, while -1 or an index out
				// of range gives null and no "Слой" parameter.
				string layerName = layerIndex >= 0 && materialParameter?.Layers?.Count > layerIndex
					? materialParameter.Layers[layerIndex].GetLayerName()
					: null;
				var reinforcementElements = GetReinforcementElements(reinforcementModel, el5d, layerName);
				if (reinforcementElements.Any())
					elementsList.AddRange(reinforcementElements);
			}

			// Пробуем получить семейство (группу в терминологии Renga) и тип
			var assemblyContainer = modelObject.GetParameters();
			// validStyleIds receives the style type → style id pairs of the mapped parameters
			// instead of exporting them as values.
			parameters5d.AddRange(GetParameters5d(assemblyContainer, out var validStyleIds, existingParamNames));

			foreach (var assemblyPair in validStyleIds)
			{
				// A style type without a branch in GetStyleCollection has no collection, so its
				// pair is skipped.
				var container = GetStyleCollection(_app.Project, assemblyPair.Key);
				var style = container?.GetById(assemblyPair.Value);
				// An assembly style expands into child elements, one per member object; any other
				// style supplies the family name and its parameters.
				if (style?.TypeId == StyleTypeIds.Assembly && style is IModel assembly)
				{
					// Рекурсивно проходим по объектам сборки
					var assemblyObjects = assembly.GetObjects();
					for (int i = 0; i < assemblyObjects.Count; i++)
					{
						var objAssembly = assemblyObjects.GetByIndex(i);
						var newEls = ModelObjectToElements5d(objAssembly, estimateNo, ref levels5d, el5d.Id);
						if (newEls != null) elementsList.AddRange(newEls);
					}
				}
				else if (style != null)
				{
					el5d.FamilyName = style.Name;
					parameters5d.AddRange(GetParameters5d(style, existingParamNames));
				}
			}

			// Дополнительно забираем пользовательские параметры
			var quantities = modelObject.GetQuantities();
			parameters5d.AddRange(quantities.ToParameters5d(existingParamNames));

			var properties = modelObject.GetProperties();
			parameters5d.AddRange(properties.ToParameters5d(existingParamNames));

			el5d.Parameters = parameters5d;

			// Добавляем сметные нормы
			var norms = modelObject.GetNorms();
			if (norms != null)
			{
				foreach (var proxy5d in norms.Elements)
				{
					// Stored norm data is matched by id against this element and all children
					// built above; entries with no matching id are ignored.
					var el = elementsList.Find(f => f.Id == proxy5d.Id);
					if (el != null)
					{
						el.Colors = proxy5d.Colors;
						el.Norms = proxy5d.Norms;
						if (proxy5d.UserParameters?.Count > 0)
							el.Parameters.AddRange(proxy5d.UserParameters);
						if (proxy5d.Layers?.Count > 0)
						{
							foreach (var layer in proxy5d.Layers)
							{
								if (layer.HasUserParameters)
								{
									var userParams = layer.Parameters.Where(p => p.IsUserParameter);
									// User parameters of a layer go to the element's layer with
									// the same LayerId; if there is no such layer, nothing is
									// added.
									el.GetLayers().FirstOrDefault(l => l.LayerId == layer.LayerId)?.Parameters.AddRange(userParams);
								}
							}
						}
					}
				}
			}

			if (!string.IsNullOrEmpty(estimateNo))
			{
				// Only the top element receives the estimate number; reinforcement and assembly
				// children do not.
				el5d.SetEstimateNo(estimateNo);
			}

			return elementsList;
		}

		private List<Element> GetReinforcementElements(IObjectReinforcementModel reinforcementModel, Element parentElement5d, string layerName)
		{
			var elements = new List<Element>();

			var rebarUsages = reinforcementModel.GetRebarUsages();
			var rebarElements = RebarUsageCollectionToElements5d(rebarUsages, parentElement5d, layerName);
			if (rebarElements?.Count > 0)
				elements.AddRange(rebarElements);

			var unitUsages = reinforcementModel.GetReinforcementUnitUsages();
			for (int i = 0; i < unitUsages.Count; i++)
			{
				var unitUsage = unitUsages.Get(i);
				// Direct rebars get indices 1, 2, … and units get -1, -2, …, so ids such as "P#1"
				// and "P#-1" never collide.
				var unitUsageElements = ReinforcementUnitUsageToElements5d(unitUsage, parentElement5d, -1 * (i + 1), layerName);
				if (unitUsageElements?.Count > 0)
					elements.AddRange(unitUsageElements);
			}

			return elements;
		}

		/// <summary>
		/// Returns null for a missing style or an unknown unit type; otherwise it returns the unit
		/// element followed by its rebars, with ids such as "P#-1#1". Any known type other than
		/// cage is treated as mesh.
		/// </summary>
		private List<Element> ReinforcementUnitUsageToElements5d(IReinforcementUnitUsage unitUsage,
			Element parent5d, int index, string layerName = null)
		{
			var elements = new List<Element>();
			var style = _app.Project.ReinforcementUnitStyleManager.GetUnitStyle(unitUsage.StyleId);
			if (style == null || style.UnitType == ReinforcementUnitType.ReinforcementUnitType_Unknown)
				return null;

			var el5d = new Element()
			{
				CategoryName = style.UnitType == ReinforcementUnitType.ReinforcementUnitType_Cage
					? "Арматурный каркас"
					: "Арматурная сетка",
				CategoryId = style.UnitType == ReinforcementUnitType.ReinforcementUnitType_Cage
					? Constants.REINF_CAGE_CATEGORY_ID
					: Constants.REINF_MESH_CATEGORY_ID,
				TypeName = style.Name,
				Id = $"{parent5d.Id}#{index}",
				ParentId = parent5d.Id,
				LevelId = parent5d.LevelId,
			};

			var quantities = unitUsage.GetQuantities();
			el5d.Parameters = quantities.ToParameters5d();

			if (el5d is IEntity elementEntity)
				el5d.Parameters.AddRange(GetParameters5d(elementEntity));

			if (!string.IsNullOrEmpty(layerName))
				el5d.Parameters.Add(CreateLayerIdParameter(layerName));

			elements.Add(el5d);

			var rebarUsages = style.GetRebarUsages();
			// The unit's rebars are built without the layer name; only the unit element carries
			// it.
			var rebarElements = RebarUsageCollectionToElements5d(rebarUsages, el5d);
			if (rebarElements?.Count > 0)
				elements.AddRange(rebarElements);

			return elements;
		}

		private List<Element> RebarUsageCollectionToElements5d(IRebarUsageCollection rebarUsages,
			Element parent5d, string layerName = null)
		{
			var elements = new List<Element>();
			for (int i = 0; i < rebarUsages.Count; i++)
			{
				var rebarUsage = rebarUsages.Get(i);
				// The index comes from the position in the collection, so a rebar skipped for a
				// missing style still uses up its number, which leaves a gap in the ids.
				var el5d = RebarUsageToElement5d(rebarUsage, parent5d, i + 1, layerName);
				if (el5d != null)
					elements.Add(el5d);
			}
			return elements;
		}

		/// <summary>
		/// Returns null when the rebar style cannot be found; numbers are formatted with the
		/// invariant culture, so the decimal separator is always '.'.
		/// </summary>
		private Element RebarUsageToElement5d(IRebarUsage rebarUsage, Element parent5d, int index, string layerName = null)
		{
			var rebarStyle = _app.Project.ReinforcementUnitStyleManager.GetRebarStyle(rebarUsage.StyleId);
			if (rebarStyle == null) return null;

			var el5d = new Element()
			{
				CategoryName = "Арматурные стержни",
				CategoryId = Constants.REBAR_CATEGORY_ID,
				FamilyName = rebarStyle.GradeName,
				TypeName = rebarStyle.Name,
				Id = $"{parent5d.Id}#{index}",
				ParentId = parent5d.Id,
				LevelId = parent5d.LevelId,
				Parameters = new List<Parameter>
				{
					new Parameter
					{
						Name = "Диаметр",
						Value = rebarStyle.Diameter.ToString(CultureInfo.InvariantCulture),
						Type = Constants.LENGTH_TYPE,
						Unit = "мм"
					},
					new Parameter
					{
						Name = "Временное сопротивление разрыву",
						Value = rebarStyle.GradeTensileStrength.ToString(CultureInfo.InvariantCulture),
						Type = Constants.NUMBER_TYPE,
						Unit = "МПа"
					}
				}
			};
			var material = _app.Project.MaterialManager.GetMaterial(rebarStyle.MaterialId);
			var materialParam = material?.ToParameter5d();
			if (materialParam != null)
				el5d.Parameters.Add(materialParam);

			if (!string.IsNullOrEmpty(layerName))
				el5d.Parameters.Add(CreateLayerIdParameter(layerName));

			var quantities = rebarUsage.GetQuantities().ToParameters5d();
			el5d.Parameters.AddRange(quantities);

			if (el5d is IEntity elementEntity)
				el5d.Parameters.AddRange(GetParameters5d(elementEntity));

			return el5d;
		}

		/// <summary>
		/// Mapped integer-id parameters go into styleIds; every other parameter that is not ignored
		/// is converted and kept only when its value is non-empty and its name has not been seen. A
		/// null name set turns off the duplicate check.
		/// </summary>
		private List<Parameter> GetParameters5d(IParameterContainer parameters, out Dictionary<Guid, int> styleIds,
			HashSet<string> existingParamNames = null)
		{
			var parameters5d = new List<Parameter>();
			styleIds = new Dictionary<Guid, int>();
			var parameterIds = parameters.GetIds();
			for (int i = 0; i < parameterIds.Count; i++)
			{
				var id = parameterIds.Get(i);
				if (_ignoredParameters.Contains(id) == false)
				{
					var parameter = parameters.Get(id);
					// A mapped parameter whose type is not IntID falls through to normal
					// conversion.
					if (parameter.Definition.ParameterType == ParameterType.ParameterType_IntID && _parameterToIdDict.TryGetValue(id, out var styleId))
						styleIds.Add(styleId, parameter.GetIntValue());
					else
					{
						var parameter5d = parameter.ToParameter5d();
						if (!string.IsNullOrEmpty(parameter5d?.Value))
						{
							if (existingParamNames?.Contains(parameter5d.Name) != true)
							{
								parameters5d.Add(parameter5d);
								existingParamNames?.Add(parameter5d.Name);
							}
						}
					}
				}
			}
			return parameters5d;
		}

		/// <summary>
		/// Properties come before parameters and share the same name set; the style ids found here
		/// are discarded.
		/// </summary>
		private List<Parameter> GetParameters5d(IEntity entity, HashSet<string> existingParamNames = null)
		{
			var parameters5d = new List<Parameter>();
			if (entity is IPropertyContainer propertyContainer)
				parameters5d.AddRange(propertyContainer.ToParameters5d(existingParamNames));

			if (entity is IParameterContainer parameterContainer)
				parameters5d.AddRange(GetParameters5d(parameterContainer, out _, existingParamNames));
			return parameters5d;
		}

		/// <summary>
		/// Returns null for any style type not listed, including reinforcement styles.
		/// </summary>
		private IEntityCollection GetStyleCollection(IProject project, Guid styleTypeId)
		{
			if (styleTypeId == StyleTypeIds.Assembly) return project.Assemblies;
			if (styleTypeId == StyleTypeIds.BeamStyle) return project.BeamStyles;
			if (styleTypeId == StyleTypeIds.ColumnStyle) return project.ColumnStyles;
			if (styleTypeId == StyleTypeIds.DoorStyle) return project.DoorStyles;
			if (styleTypeId == StyleTypeIds.DuctAccessoryStyle) return project.DuctAccessoryStyles;
			if (styleTypeId == StyleTypeIds.DuctFittingStyle) return project.DuctFittingStyles;
			if (styleTypeId == StyleTypeIds.DuctStyle) return project.DuctStyles;
			if (styleTypeId == StyleTypeIds.ElectricCircuitLineStyle) return project.ElectricalCircuitLineStyles;
			if (styleTypeId == StyleTypeIds.ElectricalConductorStyle) return project.ElectricalConductorStyles;
			if (styleTypeId == StyleTypeIds.ElectricDistributionBoardStyle) return project.ElectricDistributionBoardStyles;
			if (styleTypeId == StyleTypeIds.EquipmentStyle) return project.EquipmentStyles;
			if (styleTypeId == StyleTypeIds.LightFixtureStyle) return project.LightFixtureStyles;
			if (styleTypeId == StyleTypeIds.MechanicalEquipmentStyle) return project.MechanicalEquipmentStyles;
			if (styleTypeId == StyleTypeIds.PipeAccessoryStyle) return project.PipeAccessoryStyles;
			if (styleTypeId == StyleTypeIds.PipeFittingStyle) return project.PipeFittingStyles;
			if (styleTypeId == StyleTypeIds.PipeStyle) return project.PipeStyles;
			if (styleTypeId == StyleTypeIds.PlateStyle) return project.PlateStyles;
			if (styleTypeId == StyleTypeIds.PlumbingFixtureStyle) return project.PlumbingFixtureStyles;
			if (styleTypeId == StyleTypeIds.SystemStyle) return project.SystemStyles;
			if (styleTypeId == StyleTypeIds.WindowStyle) return project.WindowStyles;
			if (styleTypeId == StyleTypeIds.WiringAccessoryStyle) return project.WiringAccessoryStyles;
			return null;
		}

		/// <summary>
		/// Marks rebar and unit elements with the name of the material layer they belong to.
		/// </summary>
		private Parameter CreateLayerIdParameter(string layerName)
		{
			return new Parameter
			{
				Name = "Слой",
				Value = layerName,
				Type = Constants.NUMBER_TYPE,
				Unit = string.Empty
			};
		}

		/// <summary>
		/// The elevation is written with the invariant culture and labelled in millimetres; the
		/// level's id is the model object id as text.
		/// </summary>
		private Level LevelToLevel5d(ILevel level, int id)
		{
			return new Level()
			{
				Name = level.LevelName,
				Height = level.Elevation.ToString(CultureInfo.InvariantCulture),
				Unit = "мм",
				Id = id.ToString()
			};
		}

		/// <summary>
		/// Collects the estimate numbers stored in the norms of the given objects; blank numbers
		/// are skipped and repeats are removed, so ExportElementsTo5dXml can check whether exactly
		/// one remains.
		/// </summary>
		private IEnumerable<string> GetEstimateNos(IEnumerable<int> currentSelection)
        {
			var withNorms = _app.Project.GetWithNorms(currentSelection, false);
			var modelObjects = _app.Project.Model.GetObjects();
			var estimateNos = new List<string>();
			foreach (var objId in withNorms)
			{
				var norms = modelObjects.GetById(objId).GetNorms();
				if (!string.IsNullOrWhiteSpace(norms.EstimateNo))
					estimateNos.Add(norms.EstimateNo);
            }
			return estimateNos.Distinct();
		}
	}
}
