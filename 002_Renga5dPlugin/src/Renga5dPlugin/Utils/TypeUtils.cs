using Renga;
using System;
using System.Collections.Generic;

namespace Renga5dPlugin.Utils
{
    public static class TypeUtils
    {
        /// <summary>
        /// The object types that are exported and filtered, with the names users see.
        /// </summary>
        public static Dictionary<Guid, string> AllObjectTypes { get; } = new Dictionary<Guid, string>
        {
            { ObjectTypes.Wall, "Стена" },
            { ObjectTypes.Column, "Колонна" },
            { ObjectTypes.Beam, "Балка" },
            { ObjectTypes.Floor, "Перекрытие" },
            { ObjectTypes.Roof, "Крыша" },
            { ObjectTypes.Opening, "Проём" },
            { ObjectTypes.Door, "Дверь" },
            { ObjectTypes.Window, "Окно" },
            { ObjectTypes.Stair, "Лестница" },
            { ObjectTypes.Ramp, "Пандус" },
            { ObjectTypes.Railing, "Ограждение" },
            { ObjectTypes.Room, "Помещение" },
            { ObjectTypes.IsolatedFoundation, "Фундамент" },
            { ObjectTypes.WallFoundation, "Ленточный фундамент" },
            { ObjectTypes.Plate, "Пластина" },
            { ObjectTypes.Rebar, "Арматура" },
            { ObjectTypes.Equipment, "Оборудование" },
            { ObjectTypes.Pipe, "Труба" },
            { ObjectTypes.PipeFitting, "Деталь трубопровода" },
            { ObjectTypes.PipeAccessory, "Арматура трубопровода" },
            { ObjectTypes.Duct, "Воздуховод" },
            { ObjectTypes.DuctFitting, "Деталь воздуховода" },
            { ObjectTypes.DuctAccessory, "Арматура воздуховода" },
            { ObjectTypes.MechanicalEquipment, "Механическое оборудование" },
            { ObjectTypes.PlumbingFixture, "Сантехнический прибор" },
            { ObjectTypes.ElectricDistributionBoard, "Электрический щит" },
            { ObjectTypes.LightFixture, "Светильник" },
            { ObjectTypes.WiringAccessory, "Электроустановочное изделие" },
            { ObjectTypes.ElectricCircuitLine, "Электрическая линия" },
        };

        /// <summary>
        /// The quantities that are exported, with their names. Where two share a name, the earlier
        /// one wins.
        /// </summary>
        public static Dictionary<Guid, string> AllQuantities { get; } = new Dictionary<Guid, string>
        {
            { QuantityIds.NominalLength, "Длина" },
            { QuantityIds.NominalWidth, "Ширина" },
            { QuantityIds.NominalHeight, "Высота" },
            { QuantityIds.NominalThickness, "Толщина" },
            { QuantityIds.NetArea, "Площадь" },
            { QuantityIds.GrossArea, "Площадь" },
            { QuantityIds.NetVolume, "Объём" },
            { QuantityIds.GrossVolume, "Объём" },
            { QuantityIds.NetMass, "Масса" },
            { QuantityIds.Count, "Количество" },
        };
    }
}
