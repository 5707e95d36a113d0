using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuadeRio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

namespace QuadeRio.Tests
{
	/// <summary>
	/// The main window as the program starts it, on a UI thread of its own; the test drives it
	/// from outside and answers each dialog that it raises.
	/// </summary>
	internal class Window : IDisposable
	{
		public frmMainControl Form;
		private Thread uiThread;

		public Window(params string[] args)
		{
			ManualResetEvent shown=new ManualResetEvent(false);
			uiThread=new Thread(delegate()
			{
				Form=Program.CreateMainForm(args);
				Form.Shown+=delegate { shown.Set(); };
				Application.Run(Form);
			});
			uiThread.SetApartmentState(ApartmentState.STA);
			uiThread.Start();
			Assert(shown.WaitOne(30000),"the window did not open");
		}

		public T Get<T>(string name)
		{
			return (T)typeof(frmMainControl).GetField(name,BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public).GetValue(Form);
		}
		public void On(Action action)
		{
			Form.Invoke(action);
		}
		/// <summary>
		/// Clicks a button or menu item of the window without waiting, since the click may raise a
		/// dialog.
		/// </summary>
		public void Click(string name)
		{
			object control=Get<object>(name);
			Form.BeginInvoke(new Action(delegate
			{
				if(control is MenuItem)
					((MenuItem)control).PerformClick();
				else
					((Button)control).PerformClick();
			}));
		}
		/// <summary>
		/// Waits for a dialog that has a button of that text, lets fill set it up, clicks the button
		/// on the dialog's own thread and returns the message the dialog showed.
		/// </summary>
		public string Answer(string button,Action<Form> fill=null)
		{
			for(int i=0;i<600;i++)
			{
				Form[] forms=new Form[0];
				try
				{
					forms=new Form[Application.OpenForms.Count];
					((System.Collections.ICollection)Application.OpenForms).CopyTo(forms,0);
				}
				catch(Exception) { }
				foreach(Form dialog in forms)
					foreach(Control control in dialog==null || dialog==Form?new Control[0]:ControlsOf(dialog))
						if(control is Button && control.Text==button && control.Visible)
						{
							FieldInfo text=dialog.GetType().GetField("msgbox_text",BindingFlags.Instance|BindingFlags.NonPublic);
							dialog.Invoke(new Action(delegate
							{
								if(fill!=null)
									fill(dialog);
								((Button)control).PerformClick();
							}));
							return text==null?dialog.Text:(string)text.GetValue(dialog);
						}
				Thread.Sleep(100);
			}
			throw new TimeoutException("No dialog with a "+button+" button opened.");
		}
		private static Control[] ControlsOf(Form dialog)
		{
			Control[] controls=new Control[0];
			dialog.Invoke(new Action(delegate
			{
				controls=new Control[dialog.Controls.Count];
				dialog.Controls.CopyTo(controls,0);
			}));
			return controls;
		}
		/// <summary>
		/// Browse, answered with OK in parent: returns the timestamped folder made there.
		/// </summary>
		public string Browse(string parent)
		{
			Click("btnBrowse");
			Answer("OK",delegate { Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath=parent; });
			return System.IO.Directory.GetDirectories(parent)[0];
		}
		/// <summary>
		/// Extract, answered with OK: returns the result message once the worker has ended.
		/// </summary>
		public string Extract()
		{
			Click("btnExtract");
			string strMessage=Answer("OK");
			Answer("OK");
			Assert(Get<Thread>("workerThread").Join(30000),"the extraction did not end");
			return strMessage;
		}
		public bool IsOpen
		{
			get { return uiThread.IsAlive; }
		}
		private static void Assert(bool condition,string message)
		{
			if(!condition)
				throw new Exception(message);
		}
		/// <summary>
		/// Closes the window, answering its question with Yes, and waits for its thread to end.
		/// </summary>
		public void Dispose()
		{
			if(!IsOpen)
				return;
			Form.BeginInvoke(new Action(Form.Close));
			Answer("Yes");
			Assert(uiThread.Join(30000),"the window did not close");
		}
	}
}
