using DevExpress.XtraReports.UserDesigner;

namespace ReportEditorPlugin
{
	/// <summary>
	/// The plug-in's designer window: the suite's designer, opened by LaunchEditor in edit and
	/// create mode.
	/// </summary>
	public class CustomDesignForm : ReportDesignForm
	{
		public CustomDesignForm()
		{
			Text = "Report editor";
		}
	}
}
