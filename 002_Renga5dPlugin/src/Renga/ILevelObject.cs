/*
 * Exposes one read-only integer, LevelId, and each access reads it from the COM object.
 */
namespace Renga
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("952B2E3A-0AEE-4744-9587-FF2C6BB1B388")]
    public interface ILevelObject
    {
        
        [DispId(1)]
        int LevelId
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
