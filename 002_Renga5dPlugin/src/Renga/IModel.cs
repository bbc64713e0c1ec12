/*
 * Opens the model's contents over COM: GetObjects returns the IModelObjectCollection, and the
 * other methods convert between integer ids and unique ids. A unique id comes in two forms, a
 * System.Guid and a string marshaled as BSTR, and each form has its own method.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("6321612C-D9B0-409E-B1AC-210D1B3ED3FC")]
    public interface IModel
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelObjectCollection GetObjects();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIdFromUniqueId([In()] System.Guid uniqueId_);
        
        /// <summary>
        /// The S-suffixed methods take or return the unique id as a string rather than a Guid, so
        /// string and Guid callers have separate entry points.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIdFromUniqueIdS([In()] [MarshalAs(UnmanagedType.BStr)] string uniqueId_);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueIdFromIdS([In()] int id_);
    }
}
