/*
 * Reads one parameter from a COM object. ValueType returns a ParameterValueType, Definition
 * returns the IParameterDefinition, and separate getters return the value as a bool, an int, a
 * double or a string. Because each type has its own getter, the caller chooses which one to call,
 * using ValueType as a guide. HasValue is a separate bool call.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("094116C5-005E-4BDE-A147-E16BD5807364")]
    public interface IParameter
    {
        
        [DispId(1)]
        ParameterValueType ValueType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        IParameterDefinition Definition
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetBoolValue();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIntValue();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetDoubleValue();
        
        /// <summary>
        /// The string value arrives as a BSTR and is converted to a managed string on return.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasValue();
    }
}
