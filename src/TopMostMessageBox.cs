using System;
using System.Windows.Forms;

namespace QuadeRio
{
	/// <summary>
	/// A message box that stays above other windows: its owner is a hidden topmost form of its
	/// own. The extraction worker calls it; since Mono's drawing library does not bear two threads
	/// drawing at once, a call from another thread shows the box on the thread of the open window.
	/// </summary>
	public class TopMostMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(string text,string caption)
		{
			if(System.Windows.Forms.Application.OpenForms.Count>0 && System.Windows.Forms.Application.OpenForms[0].InvokeRequired)
				return (System.Windows.Forms.DialogResult)System.Windows.Forms.Application.OpenForms[0].Invoke(new System.Func<string,string,System.Windows.Forms.DialogResult>(Show),text,caption);

			System.Windows.Forms.Form frmOwner=new System.Windows.Forms.Form();
			frmOwner.TopMost=true;
			System.Windows.Forms.DialogResult dlg=System.Windows.Forms.MessageBox.Show(frmOwner,text,caption);
			frmOwner.Dispose();
			return dlg;
		}
	}
}
