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
