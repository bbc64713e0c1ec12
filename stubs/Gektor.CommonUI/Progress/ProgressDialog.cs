// Replacement of the maker's Gektor.CommonUI library: a modal progress window. The work runs on
// the window's own thread (from ContentRendered), so each step lets the window draw and take the
// cancel click; Finish closes it, which returns ShowDialog.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Gektor.Common.Interfaces;

namespace Gektor.CommonUI.Progress
{
    public class ProgressDialog : Window, IProgressIndicator
    {
        private readonly TextBlock _process = new TextBlock { Margin = new Thickness(0, 0, 0, 6) };
        private readonly ProgressBar _progress = new ProgressBar { Height = 18 };
        private bool _cancelled;
        private bool _finished;

        public ProgressDialog()
        {
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var cancel = new Button { Content = "Отмена", Width = 80, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            cancel.Click += (s, e) => _cancelled = true;

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(_process);
            panel.Children.Add(_progress);
            panel.Children.Add(cancel);
            Content = panel;
        }

        public string CurrentProcess
        {
            set => _process.Text = value;
        }

        public int MaxValue
        {
            set => _progress.Maximum = value;
        }

        public void UpdateProgress()
        {
            _progress.Value++;
            Refresh();
        }

        public void ReportProgress(int value, string message)
        {
            _progress.Value = value;
            CurrentProcess = message;
            Refresh();
        }

        public void Finish()
        {
            if (_finished)
                return;

            _finished = true;
            Close();
        }

        /// <summary>
        /// Lets the window draw and handle input; throws once the user has cancelled.
        /// </summary>
        private void Refresh()
        {
            Dispatcher.Invoke(() => { }, DispatcherPriority.Background);
            if (_cancelled)
                throw new OperationCanceledException();
        }
    }
}
