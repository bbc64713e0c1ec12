/*
 * Loads estimate norms from a 5D XML file into the open Renga project. ImportElementsFrom5dXml
 * shows a progress dialog and runs ImportElements once the dialog has rendered. ImportElements
 * parses the file, asks for confirmation when the document does not match, and then LoadNorms
 * writes the document metadata and each element. Each element is saved in its own Renga operation,
 * which is rolled back if that element fails. A set of unique ids shared across the element loop
 * lets several file elements for one model object add up instead of overwriting each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Gektor.Common.Interfaces;
using Gektor.Common5d;
using Gektor.Common5d.Norms;
using Gektor.Common5d.Norms.Extensions;
using Gektor.CommonUI.Progress;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Serilog;
using MessageBox = System.Windows.MessageBox;

namespace Renga5dPlugin.Norms
{
    internal class ElementsImporter
    {
        private Renga.Application _app;

        public ElementsImporter(Renga.Application app)
        {
            _app = app;
        }

        public Command5dResult ImportElementsFrom5dXml(string filePath)
        {
            // A missing file returns Failed without showing any message.
            if (!File.Exists(filePath))
                return Command5dResult.Failed;
            var res = Command5dResult.Succeeded;
            var progressDialog = new ProgressDialog
            {
                Title = Constants.ProductName,
                CurrentProcess = "Загрузка из файла 5D XML",
            };
            progressDialog.SetOwner(_app.GetMainWindowHandle());
            try
            {
                // The import runs inside ContentRendered, so it starts only after the modal dialog
                // is shown. It writes its result into the captured res, which is returned once
                // ShowDialog returns.
                progressDialog.ContentRendered += (sender, e) =>
                {
                    try
                    {
                        res = ImportElements(filePath, progressDialog);
                    }
                    catch (OperationCanceledException)
                    {
                        res = Command5dResult.Cancelled;
                    }
                };
                progressDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                var message = "Ошбика загрузки сметных норм из файла " + filePath;
                Log.Error(ex, message);
                _app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, message);
                res = Command5dResult.Failed;
            }
            return res;
        }

        public Command5dResult ImportElements(string filePath, IProgressIndicator progressIndicator)
        {
            // The result starts as Cancelled, so declining a CheckMetadata prompt yields
            // Cancelled. Other errors are logged and rethrown to the caller.
            var res = Command5dResult.Cancelled;
            try
            {
                var doc5d = Xml5dInterop.LoadXml5D(filePath);
                if (doc5d == null)
                {
                    throw new Exception("Invalid file: " + filePath);
                }
                var project = _app.Project;
                if (CheckMetadata(doc5d, project))
                {
                    progressIndicator.CurrentProcess = "Сохранение сметных норм...";
                    // One step is counted per file element, matching the single UpdateProgress
                    // call per element in LoadNorms.
                    progressIndicator.MaxValue = doc5d.Elements.Count;
                    res = LoadNorms(project, doc5d, progressIndicator);
                }
            }
            catch (OperationCanceledException)
            {
                res = Command5dResult.Cancelled;
            }
            catch (Exception e)
            {
                Log.Error(e, $"Ошбика загрузки сметных норм из файла {filePath}");
                throw;
            }
            finally
            {
                progressIndicator?.Finish();
            }
            return res;
        }

        /// <summary>
        /// Only the first mismatch found, in the order id, file name, status, is checked. When the
        /// ids differ, the file name and status checks are skipped, even if the user answers Yes.
        /// The id prompt defaults to No.
        /// </summary>
        private bool CheckMetadata(Document doc5d, IProject project)
        {
            var md = project.GetMetaData5d();
            if (md.DocumentId != doc5d.Id)
            {
                var warnMessage = $"Документ в импортируемом файле не соответствует текущему документу Renga!" +
                                  $"\n\nИдентификатор проекта в Renga: {md.DocumentId}\nИдентификатор проекта в XML: {doc5d.Id}\n\nПродолжить операцию?";
                Log.Warning(warnMessage);
                var result = MessageBox.Show(warnMessage, Constants.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No);
                if (MessageBoxResult.Yes != result)
                    return false;
            }
            else if (doc5d.FileName != project.FilePath)
            {
                var warnMessage = "Название документа в импортируемом файле не соответствует названию текущего документа Renga!\n" +
                                  " Продолжить?";
                Log.Warning(warnMessage);
                var result = MessageBox.Show(warnMessage, Constants.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (MessageBoxResult.Yes != result)
                    return false;
            }
            else if (doc5d.Status != DocumentStatus.OutputSent)
            {
                var warnMessage = "В импортируемом файле не установлен признак выходного документа!\nПродолжить?";
                Log.Warning(warnMessage);
                var result = MessageBox.Show(warnMessage, Constants.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (MessageBoxResult.Yes != result)
                    return false;
            }
            return true;
        }

        private Command5dResult LoadNorms(IProject currentProject, Document doc5d, IProgressIndicator progressIndicator = null)
        {
            var res = Command5dResult.Succeeded;
            // Metadata is written before any element, so it stays written even when every element
            // fails afterwards.
            SaveMetadata(currentProject, doc5d);
            try
            {
                IModel model = currentProject.Model;
                IModelObjectCollection modelObjects = model.GetObjects();
                var doNotDeleteIds = new HashSet<string>();
                var saveResults = new List<bool>();
                foreach (Element element5d in doc5d.Elements)
                {
                    progressIndicator?.UpdateProgress();
                    if (string.IsNullOrEmpty(element5d.Id))
                    {
                        Log.Error("Элемент с пустым Id");
                        continue;
                    }
                    // Only the part before the first '#' is parsed as the object's Guid, so "G#1"
                    // and "G#2" both resolve to the same model object G.
                    if (!Guid.TryParse(element5d.Id.Split('#').First(), out Guid uguid))
                    {
                        Log.Error($"{element5d.Id} — Неверный Id элемента");
                        continue;
                    }
                    int id = model.GetIdFromUniqueId(uguid);
                    IModelObject modelObject = modelObjects.GetById(id);
                    if (modelObject == null)
                    {
                        Log.Error($"В документе отсутствует элемент с ID {uguid}");
                        continue;
                    }
                    bool saveRes = SaveElement5dToModelObject(currentProject, element5d, modelObject, ref doNotDeleteIds);
                    saveResults.Add(saveRes);
                }
                // The result is Failed only when at least one save ran and every save failed.
                // Elements skipped for empty, invalid or unknown ids do not count, so 3 saves with
                // 1 success still give Succeeded.
                if (saveResults.Any() && saveResults.All(r => !r))
                {
                    res = Command5dResult.Failed;
                }
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Failed to load norms");
                res = Command5dResult.Failed;
            }
            return res;
        }

        /// <summary>
        /// An element with norms, user parameters or colors attaches the internal data property to
        /// the object's type and saves. It appends when the object was already written earlier in
        /// this import. An element with none of these removes the object's norms only if nothing
        /// was written to that object yet, so an empty "G#2" after a filled "G#1" does not wipe G.
        /// </summary>
        private bool SaveElement5dToModelObject(IProject currentProject, Element element5d, IModelObject modelObject, ref HashSet<string> doNotDeleteIds)
        {
            IOperation op = currentProject.CreateOperation();
            op.Start();
            try
            {
                if (element5d.HasNorms || element5d.HasUserParams || element5d.HasColors)
                {
                    element5d.IsUpdated = false;
                    PropertiesService.AddPropertyToType(currentProject, Constants.ProductName, Property5dIds.Internal5dData, modelObject.ObjectType);
                    bool append = doNotDeleteIds.Contains(modelObject.UniqueIdS);
                    SaveNormsToModelObject(element5d, modelObject, append);
                    if (!append)
                        doNotDeleteIds.Add(modelObject.UniqueIdS);
                }
                else if (!doNotDeleteIds.Contains(modelObject.UniqueIdS))
                {
                    modelObject.RemoveNorms();
                }
                op.Apply();
            }
            catch (Exception exc)
            {
                Log.Error(exc, $"Failed to load norms for elment {element5d.Id}");
                // Rollback undoes any partial changes, so a failing element leaves its object as
                // it was before.
                op.Rollback();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty strings for norm base and dates are stored as null. Sections are copied as they
        /// are.
        /// </summary>
        private bool SaveMetadata(IProject project, Document doc5d)
        {
            NormsMetaData md = project.GetMetaData5d();
            md.NormBase = string.IsNullOrEmpty(doc5d.NormBase) ? null : doc5d.NormBase;
            md.BaseDate = string.IsNullOrEmpty(doc5d.BaseDate) ? null : doc5d.BaseDate;
            md.PriceDate = string.IsNullOrEmpty(doc5d.PriceDate) ? null : doc5d.PriceDate;
            md.Sections = doc5d.Sections;
            return project.WriteMetaData5d(md);
        }

        private void SaveNormsToModelObject(Element element5d, IModelObject modelObject, bool append)
        {
            List<NormsElementProxy> proxies = GetProxyNorms(element5d, modelObject, append);
            if (proxies.Any())
            {
                modelObject.SaveNorms(proxies);
            }
        }

        /// <summary>
        /// Layers come from the file element. When there are none and the id has no '#', they are
        /// read from the model object's layered material, if it has one. In append mode the
        /// object's stored proxies are returned with the new one added at the end. Otherwise only
        /// the new proxy is returned, so SaveNorms replaces what was stored.
        /// </summary>
        private List<NormsElementProxy> GetProxyNorms(Element element5d, IModelObject modelObject, bool append)
        {
            List<Layer> layers = element5d.GetLayers();
            if (!layers.Any() && !element5d.Id.Contains('#'))
            {
                IObjectWithLayeredMaterial objWithLayers = modelObject as IObjectWithLayeredMaterial;
                if (objWithLayers != null)
                {
                    layers = objWithLayers.Get5dLayers(_app.Project);
                }
            }
            if (append)
            {
                List<NormsElementProxy> existingElements = modelObject.GetNorms()?.Elements ?? new List<NormsElementProxy>();
                existingElements.Add(new NormsElementProxy(element5d, layers));
                return existingElements;
            }
            else
            {
                return new List<NormsElementProxy> { new NormsElementProxy(element5d, layers) };
            }
        }
    }
}
