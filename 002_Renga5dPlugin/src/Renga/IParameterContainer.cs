/*
 * Keys parameters by GUID. GetIds returns an IGuidCollection that is walked with Count and Get,
 * and each GUID read from it can be passed to Get to fetch that IParameter.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("29CCCDC9-6440-4A72-8198-047D9006D3B8")]
    public interface IParameterContainer
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGuidCollection GetIds();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter Get([In()] System.Guid Id);
    }
}
