/*
 * Exposes an entity's name and type GUID as read-only properties, and each access calls into the
 * COM object.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("014033F6-309E-4B26-8F33-AEFA157058DD")]
    public interface IEntity
    {
        
        [DispId(2)]
        string Name
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// TypeId is returned as a System.Guid by value and needs no MarshalAs attribute.
        /// </summary>
        [DispId(5)]
        System.Guid TypeId
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
