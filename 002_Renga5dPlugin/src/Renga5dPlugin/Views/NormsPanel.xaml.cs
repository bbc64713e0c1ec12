namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for NormsPanel.xaml
	/// </summary>
	public partial class NormsPanel
	{
		/// <summary>
		/// InitializeComponent loads the XAML, which hosts a NormsProxyView named ElementView; it
		/// must run before that field is used.
		/// </summary>
		public NormsPanel()
		{
			InitializeComponent();
		}
	}
}
