// Replacement of the maker's Gektor.Common library: progress of a long operation.
namespace Gektor.Common.Interfaces
{
    public interface IProgressIndicator
    {
        string CurrentProcess { set; }

        int MaxValue { set; }

        /// <summary>
        /// One step forward; throws OperationCanceledException once the user has cancelled.
        /// </summary>
        void UpdateProgress();

        void ReportProgress(int value, string message);

        void Finish();
    }
}
