/*
 * Starts the WinForms application and chooses which main window to run from the command line.
 */
using System;
using System.Windows.Forms;

namespace SolutionManager
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。参数 /designer 打开方案设计器，否则打开迁移工具。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Only exactly one argument, matching /designer case-sensitively, selects the
			// designer; no arguments or any other arguments open the migration tool.
			if (args.Length == 1 && args[0] == "/designer")
				Application.Run(new frmSolution());
			else
				Application.Run(new frmProgramMain());
		}
	}
}
