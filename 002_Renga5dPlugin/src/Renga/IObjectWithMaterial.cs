/*
 * Exposes the single-material link: MaterialId returns an int of the type
 * IMaterialManager.GetMaterial takes, and HasMaterial returns a bool read from the COM object.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("E14D80B2-00C9-41F3-92D7-879BFF6CF0D0")]
    public interface IObjectWithMaterial
    {
        
        [DispId(1)]
        int MaterialId
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasMaterial();
    }
}
