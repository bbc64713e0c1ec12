/*
 * Outcome codes for one command run: failure is negative and success is zero.
 */
namespace Renga5dPlugin.Commands
{
    public enum Command5dResult
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}
