using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace image_translate
{
	/// <summary>
	/// value is id, string is product_name.
	/// id is 1,2,3,4,5,6,7
	/// </summary>
	public enum good_id
	{
        /// <summary>
        /// Numeric values are the plan ids 1 to 7; renumbering changes which plan an id names.
        /// </summary>
        count_30 = 1, count_200 = 2, count_350 = 3, days_30 = 4, days_180 = 5, days_365 = 6, days_9999 = 7
	}

	/// <summary>
	/// Callback with no arguments or result, run on an unhandled exception.
	/// </summary>
	public delegate void External_Operate_at_UnhandledException();

	static class Program
	{
		/// <summary>
		/// Keeps the arguments (after an upgrade: the old process id and the old folder) and runs the main window.
		/// </summary>
		[System.STAThread]
		static void Main(string[] args)
		{
			DotNet_Context_Env.start_up_args = args;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Main_form());
		}
	}
}
