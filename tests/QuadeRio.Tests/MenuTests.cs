/*
 * Tests menu commands. Saving through Choose Destination makes the PST file the destination and
 * sets saveType to "File"; the written text is then parsed into folders and their contact names.
 * About must open its dialog, and the help-folder item must refill an emptied destination with the
 * default.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QuadeRio.Tests
{
	[Collection("Window")]
	public class MenuTests
	{
		[Fact]
		public void ChooseDestinationWritesTheKeptCardsIntoAPst()
		{
			string strPst=Path.Combine(Cards.Folder(),"contacts.pst");
			using(Window window=new Window(Cards.Tree()))
			{
				window.On(delegate { window.Get<RadioButton>("rbWithoutAttachment").Checked=true; });
				window.Click("mnuChooseDestination");
				// Finds the dialog field still holding the default file name and replaces it with
				// the target PST path before pressing Save.
				window.Answer("Save",delegate(Form dialog)
				{
					foreach(Control control in dialog.Controls)
						if(control.Text==window.Get<SaveFileDialog>("savePstDialog").FileName)
							control.Text=strPst;
				});
				Assert.Equal(strPst,window.Destination);
				Assert.Equal("File",window.Get<string>("saveType"));

				Assert.Equal("vCards have been extracted successfully. Extracted files can be found in the folder \""+strPst+"\"",window.Extract());
			}
			// The stand-in's PST text: each folder's path, then its contacts.
			System.Collections.Generic.Dictionary<string,string> folders=new System.Collections.Generic.Dictionary<string,string>();
			// Folder lines start with "cards" and the FN lines after one belong to it; Trim drops
			// the leading comma, so "" then Bob gives ",Bob" → "Bob", and Carl gives "Bob,Carl".
			string strFolder=null;
			foreach(string strLine in File.ReadAllLines(strPst))
				if(strLine.StartsWith("cards"))
					folders[strFolder=strLine]="";
				else if(strLine.StartsWith("FN:"))
					folders[strFolder]=(folders[strFolder]+","+strLine.Substring(3)).Trim(',');
			Assert.Equal("Bob,Carl",folders["cards"]);
			Assert.Equal("Eve",folders["cards/home"]);
			// The team folder is still written but stays empty, because its cards carry photos and
			// the without-attachment choice drops them.
			Assert.Equal("",folders["cards/work/team"]);
		}

		[Fact]
		public void AboutOpensAndHelpFolderRestoresTheDefaults()
		{
			using(Window window=new Window(Cards.Tree()))
			{
				window.Click("mnuAbout");
				Assert.Equal("About",window.Answer("OK"));

				window.Click("btnBrowse");
				window.Answer("Cancel");
				Assert.Equal("",window.Destination);
				// The destination was cleared by the cancelled browse, so matching the default
				// proves the menu item restored it.
				window.On(delegate { window.Get<MenuItem>("mnuOpenHelpFolder").PerformClick(); });
				Assert.Matches(Window.DefaultDestination,window.Destination);
			}
		}
	}
}
