/*
 * Contract for a command that has a display name and runs against a Renga application.
 */
namespace Renga5dPlugin.Commands
{
    public interface ICommand5d
    {
        string DisplayName { get; }

        Command5dResult Execute(Renga.Application app);
    }
}
