using System;
using System.Windows.Forms;

namespace QuadeRio
{
	/// <summary>
	/// A message box that stays above other windows. Its owner is a hidden topmost form of its
	/// own, so it needs no form of the calling thread and the extraction worker can call it.
	/// </summary>
	public class TopMostMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(string text,string caption)
		{
			System.Windows.Forms.Form frmOwner=new System.Windows.Forms.Form();
			frmOwner.TopMost=true;
			System.Windows.Forms.DialogResult dlg=System.Windows.Forms.MessageBox.Show(frmOwner,text,caption);
			frmOwner.Dispose();
			return dlg;
		}
	}
}
