/*
 * Reads a layered material's data through two read-only COM properties: Layers returns the
 * IMaterialLayerCollection, and BaseLayerIndex returns an integer. Each access goes to the native
 * object.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0FA22F3E-2AB4-43A7-B122-3B59DB4FED92")]
    public interface ILayeredMaterial
    {
        
        [DispId(3)]
        IMaterialLayerCollection Layers
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5)]
        int BaseLayerIndex
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
