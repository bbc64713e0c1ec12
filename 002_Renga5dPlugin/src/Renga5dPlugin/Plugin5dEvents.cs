using Renga;
using System.Collections.Generic;

namespace Renga5dPlugin
{
    public partial class Plugin5d
    {
        private ApplicationEventSource _appEvents;
        private SelectionEventSource _selectionEvents;
    }

    internal partial class RengaUiBuilder
    {
        private readonly List<ActionEventSource> _eventSources;
    }
}
