/*
 * Gives two ways to reach the model objects in the collection from IModel.GetObjects. One goes by
 * position, with Count and GetByIndex. The other goes by integer id, with GetById.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0937437D-07DC-47AC-BAAE-8DC0CF3F19D7")]
    public interface IModelObjectCollection
    {
        
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelObject GetByIndex([In()] int index);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelObject GetById([In()] int Id);
        
        /// <summary>
        /// GetIds returns an untyped System.Array, so the compiler does not check its element type
        /// and each element has to be cast before use.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Array GetIds();
    }
}
