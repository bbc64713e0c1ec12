/*
 * Reads reinforcement data through two getters, one for rebar usages and one for reinforcement
 * unit usages. Each returns its own collection interface, and each call is a separate COM call.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("740AC9A9-5712-486E-B2B5-E3E3B88A6590")]
    public interface IObjectReinforcementModel
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRebarUsageCollection GetRebarUsages();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IReinforcementUnitUsageCollection GetReinforcementUnitUsages();
    }
}
