// Stand-in for Renga's API: the application object. Like the host's own, every instance made with
// new Application() is a view of the one running application, so the host and the plug-in share
// its project, UI and selection.
using System;

namespace Renga
{
    public class Application : IApplication
    {
        private static readonly UI _ui = new UI();
        private static readonly Selection _selection = new Selection();
        private static Project _project = new Project();
        private static bool _enabled = true;

        internal static event Action<string> ProjectOpened;
        internal static event Action<ProjectCloseEventArgs> ProjectClose;

        public bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>
        /// Always 0 in this stub, unlike Renga, which returns the handle of its main window.
        /// </summary>
        public int GetMainWindowHandle() => 0;

        public IUI UI => _ui;

        public IProject Project => _project;

        public ISelection Selection => _selection;

        /// <summary>
        /// Makes the project current and raises ProjectOpened.
        /// </summary>
        public void OpenProject(Project project)
        {
            _project = project;
            ProjectOpened?.Invoke(project.FilePath);
        }

        /// <summary>
        /// Raises ProjectClose; returns false when a handler prevented the close.
        /// </summary>
        public bool CloseProject()
        {
            var args = new ProjectCloseEventArgs();
            ProjectClose?.Invoke(args);
            if (args.Prevented)
                return false;

            _project = new Project();
            return true;
        }
    }

    public class ProjectCloseEventArgs
    {
        internal bool Prevented { get; private set; }

        public void Prevent() => Prevented = true;
    }

    public class ApplicationEventSource
    {
        public ApplicationEventSource(IApplication app)
        {
        }

        public event Action<string> ProjectOpened
        {
            add => Application.ProjectOpened += value;
            remove => Application.ProjectOpened -= value;
        }

        public event Action<ProjectCloseEventArgs> ProjectClose
        {
            add => Application.ProjectClose += value;
            remove => Application.ProjectClose -= value;
        }
    }

    public class SelectionEventSource
    {
        private readonly Selection _selection;

        public SelectionEventSource(ISelection selection)
        {
            _selection = (Selection)selection;
        }

        public event EventHandler ModelSelectionChanged
        {
            add => _selection.Changed += value;
            remove => _selection.Changed -= value;
        }
    }

    public class ActionEventSource : IDisposable
    {
        private readonly UiAction _action;

        public ActionEventSource(IAction action)
        {
            _action = (UiAction)action;
            _action.Triggered += OnTriggered;
        }

        public event EventHandler Triggered;

        private void OnTriggered(object sender, EventArgs e) => Triggered?.Invoke(this, e);

        public void Dispose() => _action.Triggered -= OnTriggered;
    }

    public class Selection : ISelection
    {
        private int[] _ids = new int[0];

        internal event EventHandler Changed;

        public Array GetSelectedObjects() => (int[])_ids.Clone();

        public void SetSelectedObjects(Array objectIds)
        {
            _ids = new int[objectIds.Length];
            objectIds.CopyTo(_ids, 0);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
