namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The unit of angle measurement.
    /// </summary>
    [ComVisible(true)]
    public enum AngleUnit
    {
        /// <summary>
        /// An unknown unit.
        /// </summary>
        AngleUnit_Unknown = 0,

        /// <summary>
        /// Represents an angle in degrees.
        /// </summary>
        AngleUnit_Degrees = 1,
    }


    /// <summary>
    /// The unit of area measurement.
    /// </summary>
    [ComVisible(true)]
    public enum AreaUnit
    {
        /// <summary>
        /// An unknown unit
        /// </summary>
        AreaUnit_Unknown = 0,

        /// <summary>
        /// Represents an area in square millimeters
        /// </summary>
        AreaUnit_Millimeters2 = 1,

        /// <summary>
        /// Represents an area in square centimeters
        /// </summary>
        AreaUnit_Centimeters2 = 2,

        /// <summary>
        /// Represents an area in square meters
        /// </summary>
        AreaUnit_Meters2 = 3,
    }

    /// <summary>
    /// Standard RGB color.
    /// </summary>
    [Guid("27DD5096-D0CB-47CA-AFFC-C564478BBF53")]
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    [ComVisible(false)]
    public struct Color
    {
        /// <summary>
        /// Intensity of red component, ranging from 0 to 65535.
        /// </summary>
        public ushort Red;

        /// <summary>
        /// Intensity of green component, ranging from 0 to 65535.
        /// </summary>
        public ushort Green;

        /// <summary>
        /// Intensity of blue component, ranging from 0 to 65535.
        /// </summary>
        public ushort Blue;

        /// <summary>
        /// Alpha channel value, ranging from 0 to 65535.
        /// </summary>
        public ushort Alpha;
    }

    /// <summary>
    /// Plugin action.
    /// </summary>
    [ComImport]
    [Guid("5FB2D8A8-EE98-41BF-94A9-97D9BDBF246F")]
    [ComVisible(true)]
    public interface IAction
    {
        /// <summary>
        /// Gets action identifier.
        /// </summary>
        /// <value>Action identifier.</value>
        [DispId(1)]
        System.Guid Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// Gets or sets localized action display name.
        /// </summary>
        /// <value>Localized action display name.</value>
        [DispId(2)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Gets or sets if the action is enabled.
        /// </summary>
        /// <value><c>true</c> if action is enabled, <c>false</c> otherwise.</value>
        [DispId(4)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

        /// <summary>
        /// Sets action icon.
        /// </summary>
        /// <value>Action icon.</value>
        [DispId(7)]
        IImage Icon { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }

    /// <summary>
    /// The plugin's root object.
    /// Provides access to the main plugin objects.
    /// </summary>
    [ComImport]
    [Guid("EE71E77C-64BB-45A1-9311-9945C13A82DC")]
    [ComVisible(true)]
    public interface IApplication
    {
        /// <summary>
        /// Gets or sets application enabled state.
        /// </summary>
        /// <value><c>true</c> if application is enabled, <c>false</c> otherwise.</value>
        [DispId(3)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }

        /// <summary>
        /// Gets main window handle.
        /// </summary>
        /// <returns>The main window handle.</returns>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMainWindowHandle();

        /// <summary>
        /// Gets the application user interface.
        /// </summary>
        /// <value>The application user interface.</value>
        [DispId(6)]
        IUI UI { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets current project.
        /// </summary>
        /// <value>Current project.</value>
        [DispId(8)]
        IProject Project { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets selection.
        /// </summary>
        /// <value>Selection.</value>
        [DispId(9)]
        ISelection Selection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
