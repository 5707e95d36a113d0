using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QuadeRio.Tests
{
	[Collection("Window")]
	public class StartTests
	{
		[Fact]
		public void StartSelectsTheFolderAndSetsTheDefaults()
		{
			string strSource=Cards.Tree();
			using(Window window=new Window(strSource))
			{
				Assert.True(window.Form.blDemo);
				Assert.Equal(strSource.Replace('/','\\'),window.Form.strSourceDirectory);
				Assert.Equal(3,window.Form.srcMboxFiles.Count);
				Assert.Contains(strSource.Replace('/','\\')+"\\work\\team\\team.vcf",window.Form.srcMboxFiles.ToArray());
				Assert.Matches(Window.DefaultDestination,window.Destination);
				Assert.True(Directory.Exists(window.Get<string>("tempFolderPath")));
			}
		}

		[Fact]
		public void CloseAsksAndDeletesTheTempFolderOnlyOnYes()
		{
			Window window=new Window();
			string strTemp=window.Get<string>("tempFolderPath");
			window.Form.BeginInvoke(new System.Action(window.Form.Close));
			window.Answer("No");
			System.Threading.Thread.Sleep(500);
			Assert.True(window.IsOpen);
			Assert.True(Directory.Exists(strTemp));

			window.Dispose();
			Assert.False(window.IsOpen);
			Assert.False(Directory.Exists(strTemp));

			// Yes while an extraction runs: the worker, held here by a source that is a pipe, is
			// cancelled and reports it before the window closes and the temp folder goes.
			string strSource=Path.Combine(Cards.Folder(),"cards");
			Directory.CreateDirectory(strSource);
			System.Diagnostics.Process.Start("mkfifo",Path.Combine(strSource,"wait.vcf")).WaitForExit();
			window=new Window(strSource);
			strTemp=window.Get<string>("tempFolderPath");
			window.Browse(Cards.Folder());
			window.Click("btnExtract");
			window.Form.BeginInvoke(new System.Action(window.Form.Close));
			window.Answer("Yes");
			// Opening the pipe lets the worker's read through; this is repeated until the worker,
			// past it, has reset the destination.
			for(int i=0;i<300;i++)
			{
				new FileStream(Path.Combine(strSource,"wait.vcf"),FileMode.Open,FileAccess.ReadWrite).Dispose();
				System.Threading.Thread.Sleep(100);
				if(!window.IsOpen || window.Destination=="")
					break;
			}
			Assert.StartsWith("Extracting procedure has been cancelled successfully.",window.Answer("OK"));
			window.Answer("OK");
			for(int i=0;i<300 && window.IsOpen;i++)
				System.Threading.Thread.Sleep(100);
			Assert.False(window.IsOpen);
			Assert.False(Directory.Exists(strTemp));
		}

		[Fact]
		public void GetBytesXorsEachByte()
		{
			// Made on the UI thread, as Mono's drawing library does not bear two threads at once.
			frmMainControl form=null;
			UiThread.Invoker.Invoke(new System.Action(delegate { form=new frmMainControl(); }));
			Assert.Equal(new byte[] { 0x61,0x00 },form.GetBytes(new byte[] { 0x41,0x20 },0x20));
			Assert.Throws<System.OverflowException>(delegate { form.GetBytes(new byte[] { 0x41 },0x100); });
			UiThread.Invoker.Invoke(new System.Action(form.Dispose));
		}
	}
}
