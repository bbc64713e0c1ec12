/*
 * Fills a COM image object from raw data, and the ImageFormat argument names the data's format.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("38BD3999-A5F5-4B19-A59B-99E5C41BED1D")]
    public interface IImage
    {
        
        /// <summary>
        /// The data is passed as an untyped System.Array, so its element type is not checked at
        /// compile time.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromData([In()] Array data, [In()] ImageFormat format);
    }
}
