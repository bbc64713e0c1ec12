/*
 * Declares Start, Apply and Rollback as parameterless COM calls with no return value. None uses
 * PreserveSig, so a failing HRESULT from the native side reaches managed code as an exception from
 * the COM wrapper.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("D4553852-96BA-4F90-A33A-5BC6C4379045")]
    public interface IOperation
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Apply();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Rollback();
    }
}
