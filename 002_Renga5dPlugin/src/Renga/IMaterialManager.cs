/*
 * Resolves an integer material id to an IMaterial. IObjectWithMaterial.MaterialId gives an int of
 * the type this method takes.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("8E56B3D1-52E6-4F48-89CD-A470AE11B6CC")]
    public interface IMaterialManager
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaterial GetMaterial([In()] int MaterialId);
    }
}
