using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuadeRio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

namespace QuadeRio.Tests
{
	/// <summary>
	/// One UI thread for every window of the run, ended with it: under Mono, windows on several
	/// threads of one process corrupt the drawing library's state.
	/// </summary>
	public class UiThread : IDisposable
	{
		internal static Control Invoker;
		private Thread thread;

		public UiThread()
		{
			ManualResetEvent ready=new ManualResetEvent(false);
			thread=new Thread(delegate()
			{
				Invoker=new Control();
				Invoker.CreateControl();
				ready.Set();
				Application.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
		}
		public void Dispose()
		{
			Invoker.BeginInvoke(new Action(Application.ExitThread));
			thread.Join(30000);
		}
	}

	[Xunit.CollectionDefinition("Window")]
	public class WindowCollection : Xunit.ICollectionFixture<UiThread>
	{
	}

	/// <summary>
	/// The main window as the program starts it, on a UI thread of its own; the test drives it
	/// from outside and answers each dialog that it raises.
	/// </summary>
	internal class Window : IDisposable
	{
		public frmMainControl Form;
		private ManualResetEvent closed=new ManualResetEvent(false);

		public Window(params string[] args)
		{
			ManualResetEvent shown=new ManualResetEvent(false);
			UiThread.Invoker.Invoke(new Action(delegate
			{
				Form=Program.CreateMainForm(args);
				Form.Shown+=delegate { shown.Set(); };
				Form.FormClosed+=delegate { closed.Set(); };
				Form.Show();
			}));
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
		/// Clicks buttons or menu items of the window one after another, without waiting, since a
		/// click may raise a dialog.
		/// </summary>
		public void Click(params string[] names)
		{
			Form.BeginInvoke(new Action(delegate
			{
				foreach(string name in names)
				{
					object control=Get<object>(name);
					if(control is MenuItem)
						((MenuItem)control).PerformClick();
					else
						((Button)control).PerformClick();
				}
			}));
		}
		public string Destination
		{
			get
			{
				string strText=null;
				On(delegate { strText=Get<TextBox>("txtDestination").Text; });
				return strText;
			}
		}
		/// <summary>
		/// The default destination: a timestamped folder under the Desktop.
		/// </summary>
		public static string DefaultDestination
		{
			get { return "^"+System.Text.RegularExpressions.Regex.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)+"\\IPWorks vCard Organizer - ")+@"\d{4}-\d\d-\d\d \d\d-\d\d-\d\d-\d{3}$"; }
		}
		/// <summary>
		/// Waits for a dialog that has a button of that text, lets fill set it up, clicks the button
		/// on the dialog's own thread, waits for it to close and returns the message it showed.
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
							if(fill!=null)
								dialog.Invoke(fill,dialog);
							// A click that lands before Mono's dialog loop has started is lost: click
							// again while the dialog stays open.
							for(int j=0;j<300 && dialog.Visible && !dialog.IsDisposed;j++)
							{
								if(j%20==0)
									try
									{
										dialog.Invoke(new Action(((Button)control).PerformClick));
									}
									catch(InvalidOperationException) { }
								Thread.Sleep(50);
							}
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
			for(int i=0;i<300 && Destination=="";i++)
				Thread.Sleep(100);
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
			get { return !closed.WaitOne(0); }
		}
		private static void Assert(bool condition,string message)
		{
			if(!condition)
				throw new Exception(message);
		}
		/// <summary>
		/// Closes the window, answering its question with Yes.
		/// </summary>
		public void Dispose()
		{
			if(!IsOpen)
				return;
			Form.BeginInvoke(new Action(Form.Close));
			Answer("Yes");
			Assert(closed.WaitOne(30000),"the window did not close");
		}
	}
}
