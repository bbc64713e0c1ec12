// Replacement of the maker's Gektor.CommonUI library: owning a WPF window by a native window.
using System;
using System.Windows;
using System.Windows.Interop;

namespace Gektor.CommonUI.Utils
{
    public static class WindowExtension
    {
        public static void SetOwner(this Window window, int ownerHandle)
        {
            new WindowInteropHelper(window).Owner = new IntPtr(ownerHandle);
        }
    }
}
