// Stand-in for Renga's API: the interfaces the plug-in calls that the declarations in
// 002_Renga5dPlugin/src/Renga do not hold, with only the members it calls.
using System;

namespace Renga
{
    public interface IPlugin
    {
        bool Initialize(string pluginFolder);

        void Stop();
    }

    public interface IUI
    {
        string ShowOpenFileDialog(string title, string initialDirectory, string filter);

        string ShowSaveFileDialog(string title, string initialDirectory, string filter);

        void ShowMessageBox(MessageIcon icon, string caption, string text);

        IUIPanelExtension CreateUIPanelExtension();

        void AddExtensionToPrimaryPanel(IUIPanelExtension panelExtension);

        IDropDownButton CreateDropDownButton();

        ISplitButton CreateSplitButton(IAction defaultAction);

        IAction CreateAction();

        IImage CreateImage();
    }

    public interface IUIPanelExtension
    {
        void AddDropDownButton(IDropDownButton button);

        void AddSplitButton(ISplitButton button);
    }

    public interface ISplitButton
    {
        void AddAction(IAction action);
    }

    public interface ISelection
    {
        Array GetSelectedObjects();

        void SetSelectedObjects(Array objectIds);
    }

    public interface IProject
    {
        string FilePath { get; }
        IModel Model { get; }
        IPropertyManager PropertyManager { get; }
        IProjectInfo ProjectInfo { get; }
        IMaterialManager MaterialManager { get; }
        ILayeredMaterialManager LayeredMaterialManager { get; }
        IReinforcementUnitStyleManager ReinforcementUnitStyleManager { get; }
        IEntityCollection Assemblies { get; }
        IEntityCollection BeamStyles { get; }
        IEntityCollection ColumnStyles { get; }
        IEntityCollection DoorStyles { get; }
        IEntityCollection DuctAccessoryStyles { get; }
        IEntityCollection DuctFittingStyles { get; }
        IEntityCollection DuctStyles { get; }
        IEntityCollection ElectricalCircuitLineStyles { get; }
        IEntityCollection ElectricalConductorStyles { get; }
        IEntityCollection ElectricDistributionBoardStyles { get; }
        IEntityCollection EquipmentStyles { get; }
        IEntityCollection LightFixtureStyles { get; }
        IEntityCollection MechanicalEquipmentStyles { get; }
        IEntityCollection PipeAccessoryStyles { get; }
        IEntityCollection PipeFittingStyles { get; }
        IEntityCollection PipeStyles { get; }
        IEntityCollection PlateStyles { get; }
        IEntityCollection PlumbingFixtureStyles { get; }
        IEntityCollection SystemStyles { get; }
        IEntityCollection WindowStyles { get; }
        IEntityCollection WiringAccessoryStyles { get; }

        IOperation CreateOperation();
    }

    public interface IReinforcementUnitStyleManager
    {
        IReinforcementUnitStyle GetUnitStyle(int id);

        IRebarStyle GetRebarStyle(int id);
    }

    public interface IReinforcementUnitStyle
    {
        ReinforcementUnitType UnitType { get; }
        string Name { get; }

        IRebarUsageCollection GetRebarUsages();
    }

    public interface IReinforcementUnitUsage
    {
        int StyleId { get; }

        IQuantityContainer GetQuantities();
    }

    public interface IReinforcementUnitUsageCollection
    {
        int Count { get; }

        IReinforcementUnitUsage Get(int index);
    }
}
