using System.IO;
using Xunit;

namespace QuadeRio.Tests
{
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

				string strDesktop=System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
				Assert.Matches("^"+System.Text.RegularExpressions.Regex.Escape(strDesktop+"\\IPWorks vCard Organizer - ")+@"\d{4}-\d\d-\d\d \d\d-\d\d-\d\d-\d{3}$",window.Get<System.Windows.Forms.TextBox>("txtDestination").Text);
				Assert.True(Directory.Exists(window.Get<string>("tempFolderPath")));
			}
		}
	}
}
