/*
 * Resolves an integer id to an ILayeredMaterial. IObjectWithLayeredMaterial.LayeredMaterialId
 * gives an int of the type this method takes.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("5CA53BEA-81DD-460C-9B37-BB352DD6A786")]
    public interface ILayeredMaterialManager
    {
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayeredMaterial GetLayeredMaterial([In()] int Id);
    }
}
