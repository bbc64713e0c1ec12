/*
 * Declares three members for an object's layered material. HasLayeredMaterial returns a bool.
 * LayeredMaterialId returns an int of the type ILayeredMaterialManager.GetLayeredMaterial takes.
 * GetLayers returns the object's ILayerCollection, whose layers each give quantities.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("C1F50BF7-DA6E-430A-A1DA-6F7EAC914BCA")]
    public interface IObjectWithLayeredMaterial
    {
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasLayeredMaterial();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerCollection GetLayers();
        
        [DispId(4)]
        int LayeredMaterialId
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
