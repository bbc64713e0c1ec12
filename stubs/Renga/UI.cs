// Stand-in for Renga's API: the user interface. It keeps what the plug-in adds to it, lets the
// host trigger an action by its display name, writes message boxes to the console and answers file
// dialogs with the path the host set beforehand.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga
{
    public class UI : IUI
    {
        private readonly List<UiAction> _actions = new List<UiAction>();

        public List<IUIPanelExtension> PrimaryPanelExtensions { get; } = new List<IUIPanelExtension>();

        /// <summary>
        /// The path the next file dialog returns; null or empty means the dialog is cancelled.
        /// </summary>
        public string NextFilePath { get; set; }

        public string LastMessage { get; private set; }

        /// <summary>
        /// Clicks the action with this display name; a disabled action does nothing.
        /// </summary>
        public bool Trigger(string displayName)
        {
            var action = _actions.FirstOrDefault(a => a.DisplayName == displayName);
            if (action == null || !action.Enabled)
                return false;

            action.Trigger();
            return true;
        }

        public string ShowOpenFileDialog(string title, string initialDirectory, string filter) => TakeFilePath();

        public string ShowSaveFileDialog(string title, string initialDirectory, string filter) => TakeFilePath();

        private string TakeFilePath()
        {
            var path = NextFilePath;
            NextFilePath = null;
            return path;
        }

        public void ShowMessageBox(MessageIcon icon, string caption, string text)
        {
            LastMessage = text;
            Console.WriteLine($"[{icon}] {caption}: {text}");
        }

        public IUIPanelExtension CreateUIPanelExtension() => new UIPanelExtension();

        public void AddExtensionToPrimaryPanel(IUIPanelExtension panelExtension) => PrimaryPanelExtensions.Add(panelExtension);

        public IDropDownButton CreateDropDownButton() => new DropDownButton();

        public ISplitButton CreateSplitButton(IAction defaultAction) => new SplitButton(defaultAction);

        public IAction CreateAction()
        {
            var action = new UiAction();
            _actions.Add(action);
            return action;
        }

        public IImage CreateImage() => new Image();
    }

    public class UiAction : IAction
    {
        internal event EventHandler Triggered;

        public Guid Id { get; } = Guid.NewGuid();

        public string DisplayName { get; set; }

        public bool Enabled { get; set; } = true;

        public IImage Icon { set { } }

        internal void Trigger() => Triggered?.Invoke(this, EventArgs.Empty);
    }

    public class UIPanelExtension : IUIPanelExtension
    {
        public List<object> Buttons { get; } = new List<object>();

        public void AddDropDownButton(IDropDownButton button) => Buttons.Add(button);

        public void AddSplitButton(ISplitButton button) => Buttons.Add(button);
    }

    public class DropDownButton : IDropDownButton
    {
        public List<IAction> Actions { get; } = new List<IAction>();

        public void AddAction(IAction pAction) => Actions.Add(pAction);

        public void AddSeparator()
        {
        }

        public IImage Icon { set { } }

        public string ToolTip { get; set; }
    }

    public class SplitButton : ISplitButton
    {
        public SplitButton(IAction defaultAction)
        {
            Actions.Add(defaultAction);
        }

        public List<IAction> Actions { get; } = new List<IAction>();

        public void AddAction(IAction action) => Actions.Add(action);
    }

    public class Image : IImage
    {
        public void LoadFromData(Array data, ImageFormat format)
        {
        }
    }
}
