/*
 * Tests the extraction window against a sample card tree. Each test browses to a fresh output
 * folder and picks an attachment option by its radio button. It then runs Extract and checks which
 * cards land in the vcf files mirrored under a "cards" subfolder. Other tests cover the
 * free-edition card limit, the validation messages for a missing source or destination, and
 * aborting a run from the button or the menu.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QuadeRio.Tests
{
	/// <summary>
	/// Sharing the "Window" collection makes xUnit run these tests one after another, together with
	/// MenuTests, never in parallel.
	/// </summary>
	[Collection("Window")]
	public class ExtractTests
	{
		[Fact]
		public void ExtractMirrorsTheTreeAndFixesTheCards()
		{
			using(Window window=new Window(Cards.Tree()))
			{
				string strOut=window.Browse(Cards.Folder());
				// The destination must lie inside the browsed folder; both paths use backslashes
				// so separator style cannot fail the check.
				Assert.StartsWith(strOut.Replace('/','\\'),window.Destination.Replace('/','\\'));
				window.On(delegate { window.Get<RadioButton>("rbWithoutAttachment").Checked=true; });

				// Read before Extract so the success message is compared against the destination
				// that was in force during the run.
				string strDestination=window.Destination;
				Assert.Equal("vCards have been extracted successfully. Extracted files can be found in the folder \""+strDestination+"\"",window.Extract());
				// The expected text keeps the source's mixed \n and \r\n endings unchanged; Bob's
				// card shows its TEL line surviving the rewrite.
				Assert.Equal("BEGIN:VCARD\nVERSION:3.0\r\nFN:Bob\r\nTEL;PREF;TYPE=WORK:123\r\nEND:VCARD\nBEGIN:VCARD\r\nVERSION:3.0\r\nFN:Carl\r\nEND:VCARD",File.ReadAllText(Path.Combine(strOut,"cards","top.vcf")));
				Assert.Equal("Eve",Cards.Names(strOut,"cards","home","home.vcf"));
			}
		}

		[Fact]
		public void AttachmentChoicesKeepTheirCards()
		{
			using(Window window=new Window(Cards.Tree()))
			{
				// The three choices split the cards: with-attachment keeps only Anna and Dora
				// (PHOTO); without keeps Bob, Carl and Eve; all keeps every card, including the
				// LOGO one.
				string strOut=Extract(window,"rbWithAttachment");
				Assert.Equal("Anna,Dora",Cards.Names(strOut,"work","team","team.vcf"));
				Assert.Contains("PHOTO;ENCODING=b",File.ReadAllText(Path.Combine(strOut,"work","team","team.vcf")));
				Assert.Equal("-",Cards.Names(strOut,"top.vcf"));
				Assert.Equal("-",Cards.Names(strOut,"home","home.vcf"));

				strOut=Extract(window,"rbWithoutAttachment");
				Assert.Equal("-",Cards.Names(strOut,"work","team","team.vcf"));
				Assert.Equal("Bob,Carl",Cards.Names(strOut,"top.vcf"));
				Assert.Equal("Eve",Cards.Names(strOut,"home","home.vcf"));

				strOut=Extract(window,"rbAllAttachments");
				Assert.Equal("Anna,Dora",Cards.Names(strOut,"work","team","team.vcf"));
				Assert.Contains("PHOTO;ENCODING=b",File.ReadAllText(Path.Combine(strOut,"work","team","team.vcf")));
				Assert.Contains("LOGO;ENCODING=BASE64",File.ReadAllText(Path.Combine(strOut,"work","team","team.vcf")));
				Assert.Equal("Bob,Carl",Cards.Names(strOut,"top.vcf"));
				Assert.Equal("Eve",Cards.Names(strOut,"home","home.vcf"));
			}
		}
		/// <summary>
		/// Every call browses to a new Cards.Folder(), so successive extractions in one test never
		/// write into the same output.
		/// </summary>
		private static string Extract(Window window,string choice)
		{
			string strOut=window.Browse(Cards.Folder());
			window.On(delegate { window.Get<RadioButton>(choice).Checked=true; });
			window.Extract();
			return Path.Combine(strOut,"cards");
		}

		[Fact]
		public void FreeEditionWritesAtMostFiveCards()
		{
			string strSource=Cards.Tree();
			// Adds Finn and Gail to the five sample cards (Anna, Dora, Bob, Carl, Eve), giving
			// seven; the count below must still come to 5.
			File.WriteAllText(Path.Combine(strSource,"more.vcf"),"BEGIN:VCARD\r\nFN:Finn\r\nEND:VCARD\r\nBEGIN:VCARD\r\nFN:Gail\r\nEND:VCARD\r\n");
			using(Window window=new Window(strSource))
			{
				string strOut=Extract(window,"rbAllAttachments");
				int intCards=0;
				foreach(string strFile in Directory.GetFiles(strOut,"*.vcf",SearchOption.AllDirectories))
					intCards+=Cards.Names(strFile).Split(',').Length;
				Assert.Equal(5,intCards);
			}
		}

		[Fact]
		public void ExtractNeedsASelectionAndADestination()
		{
			using(Window window=new Window())
			{
				// With no source the selection check fails first; the second window has a source
				// but an empty destination after Cancel.
				window.Click("btnExtract");
				Assert.Equal("Please select a valid file or folder!",window.Answer("OK"));
			}
			using(Window window=new Window(Cards.Tree()))
			{
				window.Click("btnBrowse");
				window.Answer("Cancel");
				Assert.Equal("",window.Destination);
				window.Click("btnExtract");
				Assert.Equal("Please enter a valid destination directory!",window.Answer("OK"));
			}
		}

		[Fact]
		public void AbortStopsBetweenSourceFiles()
		{
			using(Window window=new Window(Cards.Tree()))
			{
				foreach(string strAbort in new string[] { "btnExtract","mnuAbort" })
				{
					string strOut=window.Browse(Cards.Folder());
					// Each pass aborts through a different control: pressing Extract again while
					// running, then the abort menu item.
					window.Click("btnExtract",strAbort);
					Assert.StartsWith("Abort in progress...",window.Answer("Yes"));
					Assert.StartsWith("Extracting procedure has been cancelled successfully.",window.Answer("OK"));
					window.Answer("OK");
					// Waits up to 30 seconds for the worker to stop; at most one vcf may exist,
					// since the abort takes effect between source files.
					Assert.True(window.Get<System.Threading.Thread>("workerThread").Join(30000));
					Assert.True(Directory.GetFiles(strOut,"*.vcf",SearchOption.AllDirectories).Length<=1);
				}
			}
		}
	}
}
