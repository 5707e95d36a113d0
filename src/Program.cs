using System;
using System.Windows.Forms;

namespace QuadeRio
{
	public class Program
	{
		/// <summary>
		/// Starts the window on the folder given as the first argument, if any.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			System.Windows.Forms.Application.Run(CreateMainForm(args));
		}
		/// <summary>
		/// Creates the main window and sets its public fields before it is shown: the free edition,
		/// since nothing here unlocks the full one, and every *.vcf file under the folder, subfolders
		/// included. The form splits paths at backslashes, so it gets them with that separator.
		/// </summary>
		public static frmMainControl CreateMainForm(string[] args)
		{
			frmMainControl frmMain=new frmMainControl();
			frmMain.blDemo=true;
			// Mono stacks a control over those added before it when an empty auto-sized label lies
			// between them, which hides Extract under the banner: restack the children in order.
			frmMain.Shown+=delegate
			{
				for(int i=0;i<frmMain.Controls.Count;i++)
					frmMain.Controls[frmMain.Controls.Count-1].BringToFront();
			};
			if(args.Length>0 && System.IO.Directory.Exists(args[0]))
			{
				string strFolder=System.IO.Path.GetFullPath(args[0]).TrimEnd(System.IO.Path.DirectorySeparatorChar);
				frmMain.strSourceDirectory=strFolder.Replace(System.IO.Path.DirectorySeparatorChar,'\\');
				foreach(string strFile in System.IO.Directory.GetFiles(strFolder,"*.vcf",System.IO.SearchOption.AllDirectories))
					frmMain.srcMboxFiles.Add(strFile.Replace(System.IO.Path.DirectorySeparatorChar,'\\'));
			}
			return frmMain;
		}
	}
}
