/*
 * Returns a layer by position from a COM collection; it declares no Count, so this interface gives
 * the caller no bound for index.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("C1C6924E-6B1B-4626-A392-2151E1DCE223")]
    public interface ILayerCollection
    {
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer Get([In()] int index);
    }
}
