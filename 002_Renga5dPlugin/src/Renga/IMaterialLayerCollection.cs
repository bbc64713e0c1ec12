/*
 * Provides indexed access to material layers and is reached through ILayeredMaterial.Layers. To
 * walk it, read Count and then call Get with each index, which returns an IMaterialLayer.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0A71FA66-BF5C-46D3-93D0-19EF14E0E324")]
    public interface IMaterialLayerCollection
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMaterialLayer Get([In()] int index);
        
        [DispId(2)]
        int Count
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
