/*
 * Gives the COM view of one model object: its integer Id, its type as a Guid and as a string, a
 * unique id string and a name. It also has three getters that return the property, quantity and
 * parameter containers. Each property access and method call is a separate call through the COM
 * wrapper. To read many values from one container, fetch that container once rather than once per
 * value.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("41D65038-B943-4BBF-BC82-0EA6CFBB8745")]
    public interface IModelObject
    {
        
        [DispId(1)]
        System.Guid ObjectType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Id is the int accepted by IModelObjectCollection.GetById and IModel.GetUniqueIdFromIdS,
        /// which ties this object to both lookups.
        /// </summary>
        [DispId(2)]
        int Id
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        string Name
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPropertyContainer GetProperties();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuantityContainer GetQuantities();
        
        [DispId(6)]
        string ObjectTypeS
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The returned IParameterContainer lists its GUID keys through GetIds, and those keys are
        /// what its Get method takes.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterContainer GetParameters();
        
        /// <summary>
        /// UniqueIdS is a string of the type IModel.GetIdFromUniqueIdS takes, so it can be turned
        /// back into an integer id.
        /// </summary>
        [DispId(10)]
        string UniqueIdS
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
