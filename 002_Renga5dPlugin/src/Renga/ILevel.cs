/*
 * Reads a level's elevation as a double and its name, which comes back as a BSTR and is turned
 * into a managed string. Both are read-only and read from the COM object on every access.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("755196EF-FDE0-4504-B867-662E235009C0")]
    public interface ILevel
    {
        
        [DispId(1)]
        double Elevation
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        string LevelName
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
