/*
 * Reads one layer's quantities with a single COM call that returns an IQuantityContainer interface
 * pointer.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("B8CFC5C9-1DE8-4A98-9084-107793849C9F")]
    public interface ILayer
    {
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuantityContainer GetQuantities();
    }
}
