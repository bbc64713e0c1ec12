// Stand-in for Renga's API: the fixed ids of object types, quantities, entity types, parameters and styles.
// The Guids are this stand-in's own.
using System;

namespace Renga
{
    /// <summary>
    /// Object type ids of model objects.
    /// </summary>
    public static class ObjectTypes
    {
        public static Guid Wall { get; } = new Guid("882EF769-779E-4F28-B947-E87BC4A3CC73");
        public static Guid Column { get; } = new Guid("3FD9C341-0553-4C8B-8167-61AC627239B9");
        public static Guid Beam { get; } = new Guid("958B780F-822D-486C-AC16-A5F71521E254");
        public static Guid Floor { get; } = new Guid("3DCD1C08-2B38-46F7-B0C4-456D02CA4725");
        public static Guid Roof { get; } = new Guid("B854DAD7-8BF0-4109-B3B9-DCDC7AD3018D");
        public static Guid Opening { get; } = new Guid("2B84D13A-483D-4E05-8BBC-F27A38871DB7");
        public static Guid Door { get; } = new Guid("E0C2DD21-D9A4-4715-B169-C34B84EEF235");
        public static Guid Window { get; } = new Guid("4F383A07-ECB6-4E9F-8909-134146B1C823");
        public static Guid Stair { get; } = new Guid("4A55D9BB-2622-4ADA-82E4-81DA0BBE4184");
        public static Guid Ramp { get; } = new Guid("22154C46-1509-4ACA-A998-2B1E23A4CF3F");
        public static Guid Railing { get; } = new Guid("F4E1A028-BAA9-4A3C-B626-9CD92C54C9BE");
        public static Guid Room { get; } = new Guid("D26817E3-B513-490F-ADEC-0B6603B55ED4");
        public static Guid IsolatedFoundation { get; } = new Guid("C57A13AC-4EF9-4948-BA61-62DF852E5273");
        public static Guid WallFoundation { get; } = new Guid("7A8B366B-A0AC-4048-87E9-F26C2E8A324F");
        public static Guid Plate { get; } = new Guid("5BFAB89C-1027-4AB4-AF90-DEB2FD4DB562");
        public static Guid Rebar { get; } = new Guid("86CB34B1-06E8-4B1E-A44F-A5DB8A480EF9");
        public static Guid Equipment { get; } = new Guid("B0777948-E04B-4199-8179-655F7591875C");
        public static Guid Pipe { get; } = new Guid("602CCA13-2681-4FEC-AA2C-F998B6CF84A6");
        public static Guid PipeFitting { get; } = new Guid("F92324C2-142B-4B6B-A62D-848E47795CD8");
        public static Guid PipeAccessory { get; } = new Guid("4840F985-F97A-4726-92B1-DA1E1B8763EA");
        public static Guid Duct { get; } = new Guid("0EE44875-C9EC-4044-9525-0F79C9BA8E75");
        public static Guid DuctFitting { get; } = new Guid("52BB9A69-10EF-498E-A062-717DDDAA7915");
        public static Guid DuctAccessory { get; } = new Guid("99ED5B2F-8DC1-46A1-9FFD-A08986F23677");
        public static Guid MechanicalEquipment { get; } = new Guid("A452A38B-726A-4C5F-AA0A-112C3EFFED10");
        public static Guid PlumbingFixture { get; } = new Guid("5492F309-7AF0-4DFE-8A84-7D197584C3EE");
        public static Guid ElectricDistributionBoard { get; } = new Guid("CA3CBA9D-8445-47F2-BAB7-A28D48E934D4");
        public static Guid LightFixture { get; } = new Guid("082EB49F-414D-4785-8513-8713FC06D4FF");
        public static Guid WiringAccessory { get; } = new Guid("89A0ED21-BA87-4A62-BC32-2E42D9EBA6BA");
        public static Guid ElectricCircuitLine { get; } = new Guid("CF59041F-B2E4-4350-BE2D-FD4A0C000C0A");
        public static Guid Level { get; } = new Guid("A2DC21DF-99B6-4129-BB16-F0321FF831B0");
    }

    /// <summary>
    /// Ids of model object quantities.
    /// </summary>
    public static class QuantityIds
    {
        public static Guid NominalLength { get; } = new Guid("5E329046-C242-469A-90A4-697C87F47DAA");
        public static Guid NominalWidth { get; } = new Guid("DAB26EAC-AC36-491F-B8B3-ACD01A10780C");
        public static Guid NominalHeight { get; } = new Guid("69AAA154-2D33-4F31-B887-9C54D3C1FB55");
        public static Guid NominalThickness { get; } = new Guid("28CC835B-1727-44E6-BDBC-3C0879AF0D19");
        public static Guid NetArea { get; } = new Guid("86BF3A74-EE6B-4155-90F6-58B52C72636E");
        public static Guid GrossArea { get; } = new Guid("8E83B4BC-B677-4400-9812-19E3348EBDC3");
        public static Guid NetVolume { get; } = new Guid("B87C9D41-1A8F-423D-AFDC-886CA0FFBBD0");
        public static Guid GrossVolume { get; } = new Guid("2DF2BAE5-7B15-4BA0-AE2F-5DEDF4860F66");
        public static Guid NetMass { get; } = new Guid("5368E990-1D4F-4AD8-B369-4A92B5159AEA");
        public static Guid Count { get; } = new Guid("D18B3E6F-82EC-4BE5-BCFB-A5558A9E5BC1");
    }

    /// <summary>
    /// Entity type ids of objects that are not model objects.
    /// </summary>
    public static class EntityTypes
    {
        public static Guid Project { get; } = new Guid("13AACC4E-CA72-4896-A836-6BDFE80E13B7");
    }

    /// <summary>
    /// Parameter ids of model objects.
    /// </summary>
    public static class ParameterIds
    {
        public static Guid AssemblyId { get; } = new Guid("BA4C75FE-17F9-4E13-A45A-C793DFE1159A");
        public static Guid AirAccessoryStyleId { get; } = new Guid("EBC75752-8AAF-435B-A91C-B45E8D0164BE");
        public static Guid AirComponentStyleId { get; } = new Guid("F29165CF-2EA4-4CE8-9FD7-9159A1293CDD");
        public static Guid AirEquipmentStyleId { get; } = new Guid("BE96BCBA-0364-4596-BD01-1F7F63A29719");
        public static Guid BeamStyleId { get; } = new Guid("B6CF072B-A096-43BC-A577-C59976131FF3");
        public static Guid ColumnStyleId { get; } = new Guid("488300D8-A241-47B3-92A1-DD4B6BCB8DAA");
        public static Guid ConductorStyleId { get; } = new Guid("E5714BB5-2BFE-4C64-93F0-8A0601FB8DC3");
        public static Guid DistributionBoardStyleId { get; } = new Guid("64109057-FC99-44FD-983E-A3F0A3FD5EF1");
        public static Guid DoorStyleId { get; } = new Guid("8F211125-8CD4-4DC4-88E2-B2D4272D729C");
        public static Guid DuctStyleId { get; } = new Guid("FC9FDF6C-E3D2-4982-B4C2-12D79742FBCD");
        public static Guid LightFixtureStyleId { get; } = new Guid("6AC3C527-5E09-4D58-BA5A-E2D711DFC109");
        public static Guid LineElectricalCircuitStyleId { get; } = new Guid("E358B099-4CA6-4BCB-92D2-A3D1088F7293");
        public static Guid MepEquipmentStyleId { get; } = new Guid("44D9E1BE-8E0B-426C-B2D9-7F400538F98B");
        public static Guid MepPipeStyleId { get; } = new Guid("CAC352BF-5DAD-47D2-B339-D86F07A42156");
        public static Guid MepSystemStyleId { get; } = new Guid("96BCB114-C16E-40FC-80B2-C4CE48554034");
        public static Guid PipeAccessoryStyleId { get; } = new Guid("0514B2CB-8FA6-407B-90EB-993BB3043911");
        public static Guid PipeComponentStyleId { get; } = new Guid("B41C7B65-6015-4786-9AAB-AD1A9E71FFF6");
        public static Guid PlateProfileStyleId { get; } = new Guid("D817E9C1-0892-426A-A19E-18CFD0B4F93F");
        public static Guid PlumbingFixtureStyleId { get; } = new Guid("181294D8-83DB-4243-8777-DDC1DD1B5936");
        public static Guid ReinforcementStyleId { get; } = new Guid("E0EE62A0-53F3-4322-B442-5A3E02543CD2");
        public static Guid WindowStyleId { get; } = new Guid("E29C357D-313F-40F4-9CA7-DC877A1A60B2");
        public static Guid WiringAccessoryStyleId { get; } = new Guid("7EAB3C8D-BFA7-425C-9AEA-46C6D9D3D69C");
        public static Guid LayeredMaterialStyleId { get; } = new Guid("3D8E6B43-9FC7-479E-9056-B34ED8145096");
        public static Guid MaterialStyleId { get; } = new Guid("39BB85ED-F39B-4028-B9A7-F7555F881F1E");
        public static Guid LevelId { get; } = new Guid("222347A4-5E09-4192-97F0-2885EF51964B");
        public static Guid CategoryId { get; } = new Guid("C5E6B9D5-E2C0-4571-9214-F24A348741AF");
        public static Guid Category { get; } = new Guid("341C8195-FE88-49AD-BB07-63AB12122A8A");
        public static Guid UniqueId { get; } = new Guid("BA1F7DA4-9AD6-4458-BE90-6FD7056691C2");
    }

    /// <summary>
    /// Type ids of the style entities.
    /// </summary>
    public static class StyleTypeIds
    {
        public static Guid Assembly { get; } = new Guid("4E19C273-FBEB-47B5-ABD6-61A20B69FD05");
        public static Guid DuctAccessoryStyle { get; } = new Guid("8A82B6CA-D8CE-4F5A-97BD-3A4D0BED18F4");
        public static Guid DuctFittingStyle { get; } = new Guid("AE0BC027-7395-4E57-B804-BFBE14151326");
        public static Guid MechanicalEquipmentStyle { get; } = new Guid("DBFE7427-6558-4601-9894-7E55A38E7650");
        public static Guid BeamStyle { get; } = new Guid("222EC156-B400-4CEB-97CC-85D8E8F0B55B");
        public static Guid ColumnStyle { get; } = new Guid("E6E3C18B-DDFD-4FA0-A972-D75A1F1682FE");
        public static Guid ElectricalConductorStyle { get; } = new Guid("BCEC5D26-E4BF-4BD5-8FC8-A4F2439C6B88");
        public static Guid ElectricDistributionBoardStyle { get; } = new Guid("4E910EE2-F4D0-41AF-B073-CE55675952BC");
        public static Guid DoorStyle { get; } = new Guid("A698C260-1014-42B2-8D4A-23A28C40605C");
        public static Guid DuctStyle { get; } = new Guid("F7EAF134-37B5-4607-9A56-F1D24F569388");
        public static Guid LightFixtureStyle { get; } = new Guid("C4BB2260-8708-4291-98A0-A8373A996192");
        public static Guid ElectricCircuitLineStyle { get; } = new Guid("A329E7DD-7D84-43E9-A0E2-C05E0FDB570E");
        public static Guid EquipmentStyle { get; } = new Guid("BD44F54B-5396-4C4C-9E2B-C78A6D69EAD8");
        public static Guid PipeStyle { get; } = new Guid("7F1752E0-177A-45AA-B473-50A2C841C67B");
        public static Guid SystemStyle { get; } = new Guid("5C846B82-AE94-4ABD-8E2D-019DECA31B38");
        public static Guid PipeAccessoryStyle { get; } = new Guid("695F64A3-9288-4431-8A39-198D4EE91125");
        public static Guid PipeFittingStyle { get; } = new Guid("B95504DC-6FA4-4A3B-8C25-DF4FDBBC04A4");
        public static Guid PlateStyle { get; } = new Guid("46EF20E8-28EC-442B-ABF1-DDAA28B1E01D");
        public static Guid PlumbingFixtureStyle { get; } = new Guid("A05430E9-01F8-4612-B8D9-275957814257");
        public static Guid ReinforcementStyle { get; } = new Guid("A51F0891-1DAA-403A-8FE3-9C2DD3FE3EDF");
        public static Guid WindowStyle { get; } = new Guid("41836142-83EF-45B1-908D-137AAEE0453C");
        public static Guid WiringAccessoryStyle { get; } = new Guid("2BC10487-B874-4E39-9681-D97181DB64E1");
    }
}
