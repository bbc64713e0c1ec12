/*
 * Looks up an entity by its integer id and wraps the returned COM interface pointer as an IEntity.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("6D193059-9942-488E-8667-E39E4FDB448E")]
    public interface IEntityCollection
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEntity GetById([In()] int Id);
    }
}
