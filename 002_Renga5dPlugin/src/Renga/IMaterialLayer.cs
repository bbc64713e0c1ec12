/*
 * Pairs an integer Id with the IMaterial of one layer. Objects of this type come from
 * IMaterialLayerCollection.Get, and the Material getter wraps a returned COM interface pointer as
 * IMaterial.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("80AB5211-ED65-4EB7-A52B-773882DC4F55")]
    public interface IMaterialLayer
    {
        
        [DispId(1)]
        int Id
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        IMaterial Material
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
