/*
 * Declares the managed view of a COM drop-down button, identified by the IID in its Guid
 * attribute, so each call goes to the native object through the runtime's COM wrapper. Actions and
 * separators are added one call at a time, and the icon and tooltip are set through properties.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("2E341E2E-923B-47AC-9777-919AF8B6FDF5")]
    public interface IDropDownButton
    {
        
        /// <summary>
        /// The action goes across as a COM interface pointer, and DispId 1 is the number that
        /// late-bound callers dispatch on.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAction([In()] [MarshalAs(UnmanagedType.Interface)] IAction pAction);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSeparator();
        
        /// <summary>
        /// Icon has only a setter, so managed code can assign an image but cannot read one back
        /// through this interface.
        /// </summary>
        [DispId(3)]
        IImage Icon
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// ToolTip is marshaled as a BSTR in both directions, so a managed string is converted on
        /// each get and set.
        /// </summary>
        [DispId(4)]
        string ToolTip
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
