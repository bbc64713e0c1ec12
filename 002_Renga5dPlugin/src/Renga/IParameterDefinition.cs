/*
 * Holds read-only metadata for a parameter and is reached through IParameter.Definition. It gives
 * a ParameterType enum value and a name that comes back as a BSTR and becomes a managed string.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("BFB03135-9584-4896-8097-05080E9DDC0D")]
    public interface IParameterDefinition
    {
        
        [DispId(1)]
        ParameterType ParameterType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        string Name
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
