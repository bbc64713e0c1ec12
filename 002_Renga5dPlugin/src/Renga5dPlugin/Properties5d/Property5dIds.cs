using System;

namespace Renga5dPlugin.Properties5d
{
    /// <summary>
    /// Fixed GUIDs identify the add-in's properties inside project files; changing one orphans data
    /// already stored under it.
    /// </summary>
    public class Property5dIds
    {
        //Для свойсв, которые прописываем на типы и объекты проекта
        public static Guid NormBase => new Guid("438D1DB6-20C4-41A5-A45B-934A529FB576");

        // Базовая дата (Дата проекта) расчета стоимости. На типы
        public static Guid BaseDate => new Guid("DC10AEB8-D2E4-4E50-BC25-64DCAECBAD37");

        // Дата, на которую рассчитана стоимость в расценках (ресурсах)
        public static Guid PriceDate => new Guid("1A8485BA-3F73-4B3F-A9C6-6658A2DE6A87");

        public static Guid Sections => new Guid("10088169-522E-42C0-9F5D-D6484ECC33BC");

        // Классификация элемента по кодам классификатора
        public static Guid Classification => new Guid("CAF6A776-2EF7-45B9-AAA1-B7CBC47651A3");

        public static Guid Internal5dData => new Guid("E3CC0300-4DBE-4499-B384-107BC771D788");

        // GUID объекта затраты
        public static Guid InternalCostsData => new Guid("6557373D-A347-43AE-A42F-CF5F37ACA6B8");
    }
}
