/*
 * Gives an index-based, read-only view of a COM list of GUIDs: read Count, then call Get with each
 * index.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("EE27E9F3-F775-4AD4-841A-55AA500006FA")]
    public interface IGuidCollection
    {
        
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get returns a Guid struct by value, so each call gives the caller its own copy.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.Guid Get([In()] int index);
    }
}
