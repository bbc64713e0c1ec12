/*
 * Reads a material's name, its density as a double and its Color value through read-only COM
 * properties. Each getter is a separate call into native code, so reading the same property in a
 * loop repeats the call.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("8F863F53-7D7B-47FF-B075-F048380C291E")]
    public interface IMaterial
    {
        
        [DispId(2)]
        string Name
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        double Density
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both the property and its type are named Color, which C# allows. The value comes back as
        /// a Renga Color rather than an interface pointer.
        /// </summary>
        [DispId(4)]
        Color Color
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
