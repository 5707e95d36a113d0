/*
 * Runs a Windows Forms window that splits vCard text files into single cards and writes the kept
 * ones either as contacts into a new PST store or into output files under a folder tree that
 * mirrors the source layout. btnExtract_Click checks srcMboxFiles and txtDestination, then starts
 * ExtractToFolders or ExtractToPst on workerThread according to saveType. Each extractor walks
 * srcMboxFiles, rebuilds the path below strSourceDirectory and hands each file to
 * ReadFolderStructure, which splits and filters the cards through Aspose.Email. The worker and the
 * UI thread share blCancel, blDemo, extractedCount and tempFolderPath, and the worker updates
 * controls through Invoke in UpdateExtractedCount and ResetControls. tempFolderPath is created in
 * the Load handler before any run and removed when the window closes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;

namespace QuadeRio
{
	/// <summary>
	/// srcMboxFiles and strSourceDirectory are public and this class only reads them, so they must
	/// be filled before a run starts, and every file path must lie under strSourceDirectory.
	/// </summary>
	public class frmMainControl : System.Windows.Forms.Form
	{
		#region DataMembers

		/// <summary>
		/// Cards counted in the current run. ReadFolderStructure adds one for each BEGIN/END pair
		/// it finds, before the attachment filter, so skipped cards count too. With blDemo set,
		/// every file loop and card loop stops once it reaches 5. ResetControls sets it back to 0.
		/// </summary>
		private int extractedCount=0;
		/// <summary>
		/// Open writer for saving type 4. ReadFolderStructure disposes the old writer and makes a
		/// new one only when the target .mbox file does not exist yet. ExtractAsMbox disposes the
		/// last writer both on success and in its catch.
		/// </summary>
		private MboxrdStorageWriter mboxWriter=null;
		public List<string> ListSelectedPath=new List<string>();
		public bool blProfessionalEd=true;
		public string strApplicationTitle="IPWorks vCard Organizer";
		/// <summary>
		/// Caption used by every message box this form shows.
		/// </summary>
		public string strMessageBoxCaption="IPWorks vCard Organizer";
		private string selectedFileName="";
		/// <summary>
		/// Demo flag, never assigned in this class. When set, it caps each run at 5 cards, adds the
		/// upgrade notice after a completed run and hides btnWebsite in InitializeDefaults.
		/// </summary>
		public bool blDemo;
		/// <summary>
		/// Cancel request, set on the UI thread by the abort prompts and by FormClosing. The
		/// extractors test it only before each source file, so a file already in progress is always
		/// finished. ResetControls clears it.
		/// </summary>
		private bool blCancel;
		/// <summary>
		/// Worker for the current extraction. A new Thread replaces it on each start, and
		/// FormClosing joins it before deleting the temp folder.
		/// </summary>
		private System.Threading.Thread workerThread;
		/// <summary>
		/// File name, with extension, of the source file being processed; each extractor sets it.
		/// </summary>
		private string currentFileName;
		/// <summary>
		/// Index from cmbFileNaming that picks the pattern in BuildSaveName; 0 means the source
		/// file's own name.
		/// </summary>
		private int fileNamingOption;
		/// <summary>
		/// Index from cmbFolderStructure. 0 means PST output and any other value means folder
		/// output; it also decides which dialog ChooseDestination_Click shows.
		/// </summary>
		private int folderStructureOption;
		/// <summary>
		/// Root of the selected sources. The extractors take each file's path after this root plus
		/// one separator: root C:\cards and file C:\cards\work\a.vcf give work\a.vcf. A shorter
		/// path makes Substring throw, and the run then ends in the catch.
		/// </summary>
		public string strSourceDirectory;
		/// <summary>
		/// Per-session scratch folder that ends in a backslash. ReadFolderStructure reuses
		/// TempContact.vcf and TempMessage.msg inside it for every card, so two runs must never
		/// overlap.
		/// </summary>
		private string tempFolderPath=string.Empty;
		private string helpFilePath=string.Empty;
		private string outputFilePath=string.Empty;
		/// <summary>
		/// "Folder" or "File". btnExtract_Click starts ExtractToFolders for the first and
		/// ExtractToPst for the second, and does nothing for any other value.
		/// </summary>
		private string saveType=string.Empty;
		/// <summary>
		/// Full paths of the source files, read through ToString. Its count also becomes
		/// progressExtract.Maximum when a run starts.
		/// </summary>
		public System.Collections.ArrayList srcMboxFiles=new System.Collections.ArrayList();
		public string GlobalFolderName=string.Empty;
		private System.Collections.ArrayList selectedFiles=new System.Collections.ArrayList();
		private int fileIndex=1;
		private System.Collections.ArrayList processedFiles=new System.Collections.ArrayList();

		#endregion

		#region Voids and subs

		/// <summary>
		/// Builds the controls, which also hooks the Load handler, then adds the closing prompt.
		/// </summary>
		public frmMainControl()
		{
			InitializeComponent();
			FormClosing += new FormClosingEventHandler(frmMainControl_FormClosing);
		}
		/// <summary>
		/// Pads the title with leading three-space blocks so the text starts near the middle. The
		/// target is half the form width (integer division, so 601 gives 300) less half the
		/// measured text width. With 300, text 200 wide and a block 12 wide, dTextWidth is 200; the
		/// loop adds a block for i = 0, 12, …, 180, which is 16 blocks after the starting one.
		/// Trimming the old title stops padding from piling up over repeated calls.
		/// </summary>
		private void CenterTitle()
		{
			System.Drawing.Graphics g=this.CreateGraphics();

			float fWidth=this.Width/2;
			System.Drawing.SizeF sizef=g.MeasureString(this.Text.Trim(),this.Font);
			double dTextWidth=fWidth -(sizef.Width/2);

			sizef=g.MeasureString("   ",this.Font);
			double dSpaceWidth=sizef.Width;
			string strStarter="   ";
			for(double i=0;(i+dSpaceWidth)<dTextWidth;i+=dSpaceWidth)
				strStarter+="   ";
			this.Text=strStarter+this.Text.Trim();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Events
        public delegate void CloseDelegate();
		/// <summary>
		/// Prepares the session scratch folder, then the output defaults and the library license.
		/// </summary>
		private void frmMainControl_Load(System.Object sender,System.EventArgs e)
		{
			tempFolderPath=System.IO.Path.GetTempPath();
			try
			{
				// The stamp gives each session its own folder name; hh is the 12-hour clock and
				// fff adds milliseconds.
				string strTimeStamp=System.DateTime.Now.ToString("dd-MMM-yyyy-hh-mm-ss-fff");

				tempFolderPath +="IPWorksvCardOrganizer-"+strTimeStamp;
                try
                {
                    // A folder of the same name is deleted with its contents and recreated, so the
                    // session starts empty. Any failure here is swallowed, and the path is still
                    // used.
                    if (!System.IO.Directory.Exists(tempFolderPath))
                        System.IO.Directory.CreateDirectory(tempFolderPath);
                    else
                    {
                        System.IO.Directory.Delete(tempFolderPath,true);
                        System.IO.Directory.CreateDirectory(tempFolderPath);
                    }
                }
                catch { }
				// Later code joins file names directly onto tempFolderPath, so the separator is
				// added here even if the folder could not be made.
				tempFolderPath +="\\";
			}
			catch{}

			// Defaults come first. The license is applied in the Load handler, before the user can
			// start any run that calls Aspose.Email.
			InitializeDefaults();
			ApplyLicense();

		}
		/// <summary>
		/// Resets the output choices. The first time, setting cmbFolderStructure.SelectedIndex to 0
		/// raises its handler, which fills in a PST path and sets saveType to "File". The lines
		/// below overwrite both, so the form starts in folder mode with a timestamped desktop
		/// folder even though the structure index is 0. Later calls from the help handlers raise no
		/// event unless the index has changed. Always returns true.
		/// </summary>
		private bool InitializeDefaults()
		{
			if(blDemo)
				btnWebsite.Visible=false;
			else
			{
				btnWebsite.Visible=true;
				picCustomerCare.Enabled=false;
			}
			fileNamingOption=0;
			cmbFileNaming.SelectedIndex=0;
			cmbFolderStructure.SelectedIndex=0;
			folderStructureOption=0;
			cmbFileNaming.Enabled=false;

			// The folder is only named here; btnExtract_Click creates it when a run starts.
			string strFolder=System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
			string timeStamp=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");
			strFolder+="\\IPWorks vCard Organizer - "+timeStamp;

			txtDestination.Text=strFolder;

			saveType="Folder";

			return true;
		}
		/// <summary>
		/// Builds an output name for a mail message from the pattern chosen by fileNamingOption, 0
		/// to 10; any other value returns an empty string. Subject and sender are cleaned first and
		/// date parts are taken without zero padding. A failure reading any part leaves that part
		/// empty and does not stop the method.
		/// </summary>
		private string BuildSaveName(MailMessage mailMessage_temp, int intIterationNo, string strFilename)
		{
			string strSaveName=string.Empty;
			string strSubject=string.Empty;
			string strFrom=string.Empty;

			string strDayone=string.Empty;
			string strMonthno=string.Empty;
			string strYearno=string.Empty;
			string strHours=string.Empty;
			string strMinutes=string.Empty;
			string strSec=string.Empty;
			try
			{
				// A null Subject throws here, and the catch leaves strSubject empty. The replaced
				// characters are the ones Windows forbids in file names, plus tab and newline, so
				// "Re: Hi" becomes "Re_ Hi".
				if(mailMessage_temp.Subject.Length>0)
				{
					#region Subject

					strSubject=mailMessage_temp.Subject;

					strSubject=strSubject.Replace(':','_');
					strSubject=strSubject.Replace('*','_');
					strSubject=strSubject.Replace('?','_');
					strSubject=strSubject.Replace('>','_');
					strSubject=strSubject.Replace('<','_');
					strSubject=strSubject.Replace('|','_');
					strSubject=strSubject.Replace('"','_');
					strSubject=strSubject.Replace('\\','_');
					strSubject=strSubject.Replace('/','_');
					strSubject=strSubject.Replace('\t','_');
					strSubject=strSubject.Replace('\n','_');

					#endregion
				}
			}
			catch{}
			try
			{
				// Same cleaning for the sender text as From.ToString() produces it; a null From
				// leaves strFrom empty.
				if(mailMessage_temp.From.ToString().Length>0)
				{
					#region From

					strFrom=mailMessage_temp.From.ToString();

					strFrom=strFrom.Replace(':','_');
					strFrom=strFrom.Replace('*','_');
					strFrom=strFrom.Replace('?','_');
					strFrom=strFrom.Replace('>','_');
					strFrom=strFrom.Replace('<','_');
					strFrom=strFrom.Replace('|','_');
					strFrom=strFrom.Replace('"','_');
					strFrom=strFrom.Replace('\\','_');
					strFrom=strFrom.Replace('/','_');
					strFrom=strFrom.Replace('\t','_');
					strFrom=strFrom.Replace('\n','_');

					#endregion
				}
			}
			catch{}
			// Parts are plain numbers, so 5 March 2021 at 09:05:07 gives 5, 3, 2021, 9, 5 and 7.
			try
			{
				strDayone=mailMessage_temp.Date.Day.ToString();
				strMonthno=mailMessage_temp.Date.Month.ToString();
				strYearno=mailMessage_temp.Date.Year.ToString();
				strHours=mailMessage_temp.Date.Hour.ToString();
				strMinutes=mailMessage_temp.Date.Minute.ToString();
				strSec=mailMessage_temp.Date.Second.ToString();

			}
			catch{}

			// Pattern 0 keeps only the file name of strFilename without its extension, so
			// C:\in\box.mbox gives box. A path with no backslash yields an empty name, and a name
			// without a dot is kept whole.
			if(fileNamingOption==0)
			{
				string strN=string.Empty;
				int i=strFilename.LastIndexOf('\\');
				if(i!=-1)
				{
					strN=strFilename.Substring(i+1);
					i=strN.LastIndexOf('.');
					if(i!=-1)
						strN=strN.Substring(0,i);
				}
				strSaveName=strN;
			}
			else if(fileNamingOption==1)
				strSaveName=strSubject+"_"+strDayone+"-"+strMonthno+"-"+strYearno;
			else if(fileNamingOption==2)
				strSaveName=strFrom+"_"+strSubject+"_"+strYearno+"-"+strMonthno+"-"+strDayone;
			else if(fileNamingOption==3)
				strSaveName=strFrom+"_"+strSubject+"_"+strDayone+"-"+strMonthno+"-"+strYearno;
			else if(fileNamingOption==4)
				strSaveName=strDayone+"-"+strMonthno+"-"+strYearno+"_"+strFrom+"_"+strSubject;
			else if(fileNamingOption==5)
				strSaveName=strYearno+"-"+strMonthno+"-"+strDayone+"_"+strHours+"_"+strMinutes+"_"+strSec+"_"+strFrom+"_"+strSubject;
			else if(fileNamingOption==6)
				strSaveName=strYearno+"-"+strMonthno+"-"+strDayone+"-"+strHours+strMinutes;
			else if(fileNamingOption==7)
				strSaveName=strFrom+"_"+strYearno+"-"+strMonthno+"-"+strDayone+"-"+strHours+strMinutes;
			else if(fileNamingOption==8)
				strSaveName=strMonthno+"-"+strDayone+"-"+strYearno+"_"+strSubject+"_"+strFrom;
			else if(fileNamingOption==9)
				strSaveName=strYearno+"-"+strMonthno+"-"+strDayone+"_"+strFrom+"_"+strSubject;
			else if(fileNamingOption==10)
				strSaveName=intIterationNo.ToString();

			// With the date above and subject "Re: Hi", pattern 1 gives Re_ Hi_5-3-2021. Pattern 6
			// gives 2021-3-5-95, because hours and minutes are joined without a separator. Pattern
			// 10 returns the iteration number as text.
			return strSaveName;
		}
		/// <summary>
		/// Writes the kept cards of every source file as contacts into a new Unicode PST at the
		/// destination path. For each file it picks a contacts folder named after the last part of
		/// strSourceDirectory and walks the file's relative directories into nested subfolders,
		/// creating any that are missing. It then passes the innermost folder to
		/// ReadFolderStructure. The store is disposed before the reports appear; on any exception
		/// the catch disposes it and resets the form.
		/// </summary>
		private void ExtractToPst()
		{
			PersonalStorage perStore=null;
			try
			{
				#region For PST

				perStore=PersonalStorage.Create(txtDestination.Text.Trim(),FileFormatVersion.Unicode);
				// The root display name is the dialog's FileName: the path picked in
				// ChooseDestination_Click, or the name suggested by the structure handler.
				perStore.Store.ChangeDisplayName(savePstDialog.FileName);

				int i,intLen=strSourceDirectory.Length;
				for(i=0;i<srcMboxFiles.Count;i++)
				{
					// Cancel and the demo cap are checked here, between files; inside a file,
					// ReadFolderStructure applies the cap per card.
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					FolderInfo folderMain=null;

					string strNameMain=string.Empty;
					int index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strNameMain=strSourceDirectory.Substring(index0+1);
						try
						{
							// Creating the named contacts folder is tried for every file; if that
							// throws, the store's predefined contacts folder is used instead.
							// folderMain restarts at this root on each pass, so subfolders are
							// always looked up from the top.
							folderMain=perStore.CreatePredefinedFolder(strNameMain,StandardIpmFolder.Contacts);
						}
						catch
						{
							folderMain=perStore.GetPredefinedFolder(StandardIpmFolder.Contacts);
						}
					}
					else
						folderMain=perStore.CreatePredefinedFolder("None",StandardIpmFolder.Contacts);

					// Path of the file below the source root: root C:\cards and file
					// C:\cards\work\team\a.vcf give work\team\a.vcf. The loop below takes work,
					// then team, reusing a subfolder that GetSubFolder finds and adding one
					// otherwise. It stops at a.vcf, which contains no separator.
					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					// index0 is reused: here it comes from strSourceDirectory and decides whether
					// the walk runs at all; inside the loop it comes from strSpcDir. A root
					// without a backslash skips the walk, and every contact lands in the "None"
					// folder.
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						int indexFile=srcMboxFiles[i].ToString().LastIndexOf('\\');
						if(indexFile!=-1)
							currentFileName=srcMboxFiles[i].ToString().Substring(indexFile+1);

						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							string strSubFolderName=strSpcDir.Substring(0,index0);
							FolderInfo folderInfoSub=folderMain.GetSubFolder(strSubFolderName);
							if(folderInfoSub==null)
								folderMain=folderMain.AddSubFolder(strSubFolderName);
							else
								folderMain=folderInfoSub;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					// Saving type 0 with a non-null folder makes ReadFolderStructure add each kept
					// card to folderMain as a contact.
					ReadFolderStructure(i,0,folderMain,string.Empty,srcMboxFiles[i].ToString(),string.Empty);
				}
				// Disposing here releases the PST file before explorer is opened on its folder.
				perStore.Dispose();


				#endregion

				string strMsg="";
				if(blCancel)
					strMsg="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strMsg="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strMsg+=txtDestination.Text.Trim()+"\"";

				string strDir=string.Empty;
				// Folder of the PST, keeping its trailing backslash: D:\out\x.pst gives D:\out\.
				int j=txtDestination.Text.LastIndexOf('\\');
				if(j!=-1)
				{
					strDir=txtDestination.Text.Remove(j+1);
				}

				// ResetControls empties txtDestination, so the message text and strDir are built
				// from it before this call.
				ResetControls();

				TopMostMessageBox.Show(strMsg,this.strMessageBoxCaption);

				if(blDemo)
				{
					strMsg="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strMsg,this.strMessageBoxCaption);
				}				

				if(System.IO.Directory.Exists(strDir))
				{
					// Explorer opens on the PST's folder only if that folder exists.
					System.Diagnostics.Process.Start("explorer",strDir);
				}

				try
				{
					// Any failure to start this process is ignored.
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				// Disposing here releases the PST file when the loop or the reports throw.
				if(perStore!=null)
					perStore.Dispose();
				System.Windows.Forms.MessageBox.Show(ex.Message);
				ResetControls();
			}
		}
		/// <summary>
		/// Splits one source file (strTreePath) into single cards, fixes their headers, filters
		/// them by attachments and appends the kept cards to the output chosen by iSavingType, or
		/// puts them as contacts into folderInfo_Write when one is given. All
		/// errors are swallowed, so a failing file yields no output and the caller moves on to the
		/// next file.
		/// </summary>
		public void ReadFolderStructure(int num,int iSavingType,FolderInfo folderInfo_Write,string folderPath,string strTreePath,string strCurrentFolder)
		{
			try
			{
				#region Variable Declaration

				string strOutputFilePath=string.Empty;

				#endregion

				// Type 4 writes to one .mbox named after the last part of the output folder:
				// folderPath D:\out\cards\work gives D:\out\cards\work\work.mbox. A writer is
				// made, after disposing the previous one, only when that file does not exist yet.
				if(iSavingType==4)	//For MBOX files
				{
					#region For MBOX File

					string strFileNamewithOutExt=string.Empty;
					int index0=folderPath.LastIndexOf('\\');
					if(index0!=-1)
						strFileNamewithOutExt=folderPath.Substring(index0+1);

					string strMBOXPath=folderPath+"\\"+strFileNamewithOutExt+".mbox";

					if(!System.IO.File.Exists(strMBOXPath))
					{
						if(mboxWriter!=null)
						{
							mboxWriter.Dispose();
							mboxWriter=null;
						}
						mboxWriter=new MboxrdStorageWriter(strMBOXPath,false);
					}

					#endregion
				}
				else if(iSavingType==9)
				{
					// Saving type 9 appends the cards to a file in the output folder that carries
					// the source file's full name with extension, e.g. C:\src\a.vcf into
					// C:\out\src\a.vcf. Other saving types leave strOutputFilePath empty.
					string strFileName=string.Empty;
					int index0=strTreePath.LastIndexOf('\\');
					if(index0!=-1)
						strFileName=strTreePath.Substring(index0+1);

					strOutputFilePath=folderPath+"\\"+strFileName;
				}

				try
				{
					// The whole file is read and decoded as UTF-8. Each pass of the loop takes the
					// first card still left in szData.
					byte[] bReader=System.IO.File.ReadAllBytes(strTreePath);
					string szData=System.Text.Encoding.UTF8.GetString(bReader);

					bool blhasContents=true;
					while(blhasContents)
					{
						// Searching from 0 works because each handled card is cut off the front of
						// szData. A missing BEGIN, or a last card with no END, ends the file.
						int nIndex_BEGIN=szData.IndexOf("BEGIN:VCARD",0);
						if(nIndex_BEGIN==-1)
							break;

						int nIndex_END=szData.IndexOf("END:VCARD",nIndex_BEGIN);
						if(nIndex_END==-1)
							break;

						if(blDemo)
							if(extractedCount>=5)
								break;

						// The label receives the count including this card, before the attachment
						// filter runs.
						UpdateExtractedCount(extractedCount+1);
						extractedCount++;
					
						// The slice runs from BEGIN up to, but not including, END:VCARD. A card
						// with one FN line gives BEGIN:VCARD and the FN line with its line break;
						// the text output adds END:VCARD back unless the card was re-saved.
						string strTemp=szData.Substring(nIndex_BEGIN,nIndex_END-nIndex_BEGIN);

						//Correct the header
						if(strTemp.IndexOf("VERSION:",0)==-1)
							strTemp=strTemp.Replace("BEGIN:VCARD","BEGIN:VCARD\nVERSION:3.0");
						// A card with no VERSION: line gets VERSION:3.0 right after BEGIN:VCARD,
						// and doubled PREF:PREF parameters are collapsed to one.
						strTemp=strTemp.Replace("PREF:PREF","PREF");

						// Removing up to END leaves END:VCARD at the front; the next BEGIN search
						// skips past it.
						szData=szData.Remove(0,nIndex_END);

						// One fixed temp name is used for every card and deleted first, so each
						// card is parsed on its own.
						string strTempContactPath=tempFolderPath+"TempContact"+".vcf";
						if(System.IO.File.Exists(strTempContactPath))
							System.IO.File.Delete(strTempContactPath);
						System.IO.File.WriteAllText(strTempContactPath,strTemp,System.Text.Encoding.UTF8);

						if(System.IO.File.Exists(strTempContactPath))
						{
							bool blModified=false;
							bool hasAttachment=false;
							try
							{
								string strTempMessagePath=tempFolderPath+"TempMessage"+".msg";
								if(System.IO.File.Exists(strTempMessagePath))
									System.IO.File.Delete(strTempMessagePath);

								// The card is turned into a contact, saved as .msg and loaded back
								// as a message only to count its attachments. Any Aspose failure
								// goes to the catch, leaving hasAttachment false and strTemp as
								// sliced.
								MapiContact _contact=MapiContact.FromVCard(strTempContactPath,System.Text.Encoding.UTF8);
								_contact.Save(strTempMessagePath, Aspose.Email.Mapi.ContactSaveFormat.Msg);
								Aspose.Email.Mapi.MapiMessage _mapiMessage=Aspose.Email.Mapi.MapiMessage.Load(strTempMessagePath);

								if(_mapiMessage.Attachments.Count>=1)
									hasAttachment=true;

								// With rbAllAttachments, a card that has attachments is saved
								// again from the message over the temp card file, and its text
								// replaces strTemp; blModified then suppresses the extra
								// END:VCARD. The PST branch reads that same temp file, so it
								// receives the re-saved contact.
								if(rbAllAttachments.Checked)
								{
									if(hasAttachment)
									{
										MapiContact mapiContact=(MapiContact)_mapiMessage.ToMapiMessageItem();
										mapiContact.Save(strTempContactPath);
										
										byte[] bReaderTEMP=System.IO.File.ReadAllBytes(strTempContactPath);
										strTemp=System.Text.Encoding.UTF8.GetString(bReaderTEMP);

										blModified=true;
									}
								}
							}
							catch{}
							
							bool blWriteCard=true;
							// blWriteCard says whether the card is written. With rbWithAttachment
							// only cards with attachments are kept, with rbWithoutAttachment only
							// cards without. Any other choice keeps every card.
							if(rbWithAttachment.Checked)
							{
								if(!hasAttachment)
									blWriteCard=false;
							}
							else if(rbWithoutAttachment.Checked)
								if(hasAttachment)
									blWriteCard=false;

							#region Save Accordingly

							if(blWriteCard)
							{
								#region Saving

								// PST output puts the card, as a contact, into the folder it was handed.
								if(folderInfo_Write!=null)
								{
									folderInfo_Write.AddMapiMessageItem(MapiContact.FromVCard(strTempContactPath,System.Text.Encoding.UTF8));
									continue;
								}
								// A line break goes before a card whenever the output file already
								// exists, that is, for every card after the first.
								if(System.IO.File.Exists(strOutputFilePath))
									System.IO.File.AppendAllText(strOutputFilePath,"\n");
								System.IO.File.AppendAllText(strOutputFilePath,strTemp);
								// A card re-saved through the contact, attachments and all, is taken from
								// the re-saved file as it stands. The closing END:VCARD is added
								// only to cards kept as sliced text.
								if(!blModified)
									System.IO.File.AppendAllText(strOutputFilePath,"END:VCARD");

								#endregion
							}
							#endregion
						}
					}
				}
				catch{}
			}
			catch{}
		}

		/// <summary>
		/// Builds one CSV row from a contact: 87 fields, each followed by a comma, so the row ends
		/// with a comma and has no line break. Mapped values are quoted, unmapped positions are
		/// bare commas, and some fields hold fixed text. Each group is read in its own try. The
		/// whole expression is built before += stores it, so a throw part-way appends nothing, and
		/// the catch appends the same number of empty quoted fields so later columns stay in place.
		/// </summary>
		private string ContactToCsv(Aspose.Email.Mapi.MapiContact contact)
		{
			string strReturn=string.Empty;

			try
			{
				char c='"';
				char colon=',';

				#region Name Information

				try
				{
					// A null string property concatenates as empty and does not throw; only a null
					// NameInfo reaches the catch.
					strReturn+=c+contact.NameInfo.DisplayNamePrefix+c+colon+c+contact.NameInfo.GivenName+c+colon+c+contact.NameInfo.MiddleName+c+colon+c+contact.NameInfo.Surname+c+colon+
					c+contact.NameInfo.Generation+c+colon;
				}
				catch
				{
					// The chain starts with c.ToString() because char plus char adds the two codes
					// as integers; once the first string exists, every + joins text. Each c, c,
					// comma triple is one empty quoted field, five here to match the five names.
					strReturn+=c.ToString()+c+colon+c+c+colon+c+c+colon+c+c+colon+c+c+colon;
				}

				#endregion

				#region Professional Information

				try
				{
					strReturn+=c+contact.ProfessionalInfo.CompanyName+c+colon+c+contact.ProfessionalInfo.DepartmentName+c+colon+c+contact.ProfessionalInfo.Title+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon+c+c+colon+c+c+colon;
				}

				#endregion

				#region Business Address

				try
				{
					strReturn+=c+contact.PhysicalAddresses.WorkAddress.Street+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;

				try
				{
					strReturn+=c+contact.PhysicalAddresses.WorkAddress.City+c+colon+c+contact.PhysicalAddresses.WorkAddress.StateOrProvince+c+colon+c+contact.PhysicalAddresses.WorkAddress.PostalCode+c+colon+c+contact.PhysicalAddresses.WorkAddress.Country+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon+c+c+colon+c+c+colon+c+c+colon;
				}

				#endregion

				#region Home Address

				try
				{
					strReturn+=c+contact.PhysicalAddresses.HomeAddress.Street+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;


				try
				{
					strReturn+=c+contact.PhysicalAddresses.HomeAddress.City+c+colon+c+contact.PhysicalAddresses.HomeAddress.StateOrProvince+c+colon+c+contact.PhysicalAddresses.HomeAddress.PostalCode+c+colon+c+contact.PhysicalAddresses.HomeAddress.Country+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon+c+c+colon+c+c+colon+c+c+colon;
				}

				#endregion

				#region Other Address

				try
				{
					// The other address has no street field, unlike the work and home addresses,
					// so this group writes four fields.
					strReturn+=c+contact.PhysicalAddresses.OtherAddress.City+c+colon+c+contact.PhysicalAddresses.OtherAddress.StateOrProvince+c+colon+c+contact.PhysicalAddresses.OtherAddress.PostalCode+c+colon+c+contact.PhysicalAddresses.OtherAddress.Country+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon+c+c+colon+c+c+colon+c+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				#endregion

				#region Fax Numbers

				try
				{
					// Business fax and business phone share one try, so a missing BusinessFax
					// empties the phone field as well.
					strReturn+=c+contact.ElectronicAddresses.BusinessFax.FaxNumber+c+colon+c+contact.Telephones.BusinessTelephoneNumber+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon+c+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				#endregion

				#region Phone numbers

				try
				{
					strReturn+=c+contact.Telephones.HomeTelephoneNumber+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;

				try
				{
					strReturn+=c+contact.Telephones.MobileTelephoneNumber+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				#endregion

				// c+""+c writes an empty quoted field; the fixed-text fields that follow are the
				// same for every contact.
				strReturn+=c+""+c+colon;
				strReturn+=c+"https://tools.contact-organizer.example"+c+colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=c+"https://tools.contact-organizer.example"+c+colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				#region E-mail addresses

				try
				{
					// Only the first e-mail address is mapped.
					strReturn+=c+contact.ElectronicAddresses.Email1.EmailAddress+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}
				strReturn+=c+"https://tools.contact-organizer.example"+c+colon;
				strReturn+=c+""+c+colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				#endregion

				#region Personal and Other Information

				try
				{
					// Gender is joined after c.ToString(), so its text form is written inside the
					// quotes.
					strReturn+=c.ToString()+contact.PersonalInfo.Gender+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				try
				{
					strReturn+=c+contact.PersonalInfo.Notes+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;
				strReturn+=colon;

				try
				{
					strReturn+=c+"https://tools.contact-organizer.example"+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				try
				{
					// OtherFields.Private is written as its text form, in quotes.
					strReturn+=c.ToString()+contact.OtherFields.Private+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				strReturn+=colon;
				strReturn+=colon;

				try
				{
					strReturn+=c+"https://tools.contact-organizer.example"+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				try
				{
					strReturn+=c+contact.PersonalInfo.SpouseName+c+colon;
				}
				catch
				{
					strReturn+=c.ToString()+c+colon;
				}

				#endregion
			}
			catch{}

			// If anything outside the group tries throws, the row built so far is returned; the
			// result is never null.
			return strReturn;
		}
		/// <summary>
		/// Mirrors each source file's directory under txtDestination, passes the file to
		/// ReadFolderStructure with saving type 2, then resets the form and reports. The target is
		/// txtDestination\&lt;last part of strSourceDirectory&gt;\&lt;relative subfolders&gt;. With
		/// destination D:\out, root C:\cards and file C:\cards\work\a.vcf, the folders D:\out\cards
		/// and D:\out\cards\work are created as needed and the second is passed on. A root without
		/// a backslash sends every file to txtDestination itself.
		/// </summary>
		private void ExtractAsVcs()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						// A failure to create the root output folder is ignored, and the path is
						// used as is.
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
							{
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					// The relative path is peeled one directory at a time. CreateDirectory runs
					// only for levels not yet present, and strFolderPath ends at the innermost
					// level.
					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,2,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				// The destination is captured before ResetControls empties txtDestination.
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				// Unlike ExtractToFolders, a failure here only shows the message and does not
				// reset the form.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same folder mirroring and reporting as ExtractAsVcs, handing each file to
		/// ReadFolderStructure with saving type 1.
		/// </summary>
		private void ExtractAsVcf()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
							{
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,1,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same folder mirroring and reporting as ExtractAsVcs, with saving type 5.
		/// </summary>
		private void ExtractAsSavingType5()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
								System.IO.Directory.CreateDirectory(strFolderPath);
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,5,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same folder mirroring and reporting as ExtractAsVcs, with saving type 6.
		/// </summary>
		private void ExtractAsSavingType6()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
							{
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,6,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same folder mirroring as ExtractAsVcs with saving type 4; for that type
		/// ReadFolderStructure manages mboxWriter per output folder.
		/// </summary>
		private void ExtractAsMbox()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
							{
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,4,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}
				// The last writer is still open after the loop. It is disposed here, and in the
				// catch, so its file is released either way.
				if(mboxWriter!=null)
				{
					mboxWriter.Dispose();
					mboxWriter=null;
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				if(mboxWriter!=null)
				{
					mboxWriter.Dispose();
					mboxWriter=null;
				}
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same folder mirroring and reporting as ExtractAsVcs, with saving type 3.
		/// </summary>
		private void ExtractAsText()
		{
			try
			{
				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
							{
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,3,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				strTemp+="\""+txtDestination.Text.Trim();
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
					System.Diagnostics.Process.Start("explorer",strSaveLocation);

				try
				{	
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// The folder-mode run that btnExtract_Click starts: the same walk, with saving type 9.
		/// Under that type ReadFolderStructure appends each kept card to a file named like the
		/// source in the mirrored folder. With destination D:\out and root C:\cards,
		/// C:\cards\work\a.vcf ends up in D:\out\cards\work\a.vcf.
		/// </summary>
		private void ExtractToFolders()
		{
			try
			{
				#region Code Block for MailMessages to Writer folders

				int intLen=strSourceDirectory.Length;
				for(int i=0;i<srcMboxFiles.Count;i++)
				{
					// A cancel takes effect here, before the next file, and the report then says
					// the run was cancelled.
					if(blCancel)
						break;

					#region Free Version Limitations

					if(blDemo)
						if(extractedCount>=5)
							break;

					#endregion

					string strNamewithOutExt=string.Empty;

					int index0=srcMboxFiles[i].ToString().LastIndexOf('\\');
					if(index0!=-1)
					{
						strNamewithOutExt=srcMboxFiles[i].ToString().Substring(index0+1);
						currentFileName=strNamewithOutExt;
						index0=strNamewithOutExt.LastIndexOf('.');
						if(index0!=-1)
							strNamewithOutExt=strNamewithOutExt.Substring(0,index0);
					}

					string strFolderPath=string.Empty;

					string strMainFolderPath=string.Empty;
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						strMainFolderPath=strSourceDirectory.Substring(index0+1);
						strFolderPath=strMainFolderPath;
						try
						{
							strFolderPath=txtDestination.Text+"\\"+strFolderPath;
							if(!System.IO.Directory.Exists(strFolderPath))
								System.IO.Directory.CreateDirectory(strFolderPath);
						}
						catch{}
					}
					else
						strFolderPath=txtDestination.Text;						

					string strSpcDir=srcMboxFiles[i].ToString().Substring(intLen+1);
					index0=strSourceDirectory.LastIndexOf('\\');
					if(index0!=-1)
					{
						while(index0!=-1)
						{
							index0=strSpcDir.IndexOf('\\');
							if(index0==-1)
								break;
							String strSubFolder=strSpcDir.Substring(0,index0);
							if(!System.IO.Directory.Exists(strFolderPath+"\\"+strSubFolder))
							{
								strFolderPath=strFolderPath+"\\"+strSubFolder;
								System.IO.Directory.CreateDirectory(strFolderPath);
							}
							else
								strFolderPath=strFolderPath+"\\"+strSubFolder;
							strSpcDir=strSpcDir.Remove(0,index0+1);
						}
					}
					ReadFolderStructure(i,9,null,strFolderPath,srcMboxFiles[i].ToString(),string.Empty);
				}

				string strTemp=string.Empty;
				if(blCancel)
					strTemp="Extracting procedure has been cancelled successfully. Any extracted files can be found in the folder \"";
				else
					strTemp="vCards have been extracted successfully. Extracted files can be found in the folder \"";

				// Here the closing quote follows the path.
				strTemp+=txtDestination.Text.Trim()+"\"";
				string strSaveLocation=txtDestination.Text;

				ResetControls();
				TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);

				if(blDemo)
				{
					strTemp="Please upgrade to Professional Edition for unlimited records.  Versions of IPWorks vCard Organizer Professional  Edition can be purchased from : \nhttp://www.contact-organizer.example/";
					TopMostMessageBox.Show(strTemp,this.strMessageBoxCaption);
				}

				if(System.IO.Directory.Exists(strSaveLocation))
				{
					System.Diagnostics.Process.Start("explorer",strSaveLocation);
				}

				try
				{
					System.Diagnostics.Process.Start(GetDirectoryName(txtDestination.Text.Trim()));
				}
				catch
				{}

				#endregion
			}
			catch(System.Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
				// A failure also resets the form, so the button leaves Abort mode.
				ResetControls();
			}
		}

		#endregion

		#region Thread Safe methods

		/// <summary>
		/// Signature used to re-enter UpdateExtractedCount on the UI thread through Invoke.
		/// </summary>
		delegate void ExtractedCountDelegate(int Total);
		/// <summary>
		/// Shows the card count and sets the status text. From the worker, each half calls Invoke
		/// on the whole method, so one worker call runs the UI branch twice with the same value. On
		/// the UI thread the status reads "Extraction begins..." for 0, "Initializing..." for 1,
		/// stays unchanged for -2, and reads "N file(s) to process!" otherwise.
		/// </summary>
		private void UpdateExtractedCount(System.Int32 total)
		{
			try
			{
				if(lblExtracted.InvokeRequired==false)
				{
					#region Process ThreadSafe

					lblExtracted.Text="Extracted contact(s) : "+total.ToString();
					progressExtract.Visible=true;
					lblStatus.Visible=true;
					// progressExtract.Maximum is the number of source files, so once the card
					// count passes it the Value setter throws. The catch absorbs that after the
					// label and visibility are already set.
					if(total>0)
						progressExtract.Value=total;
					#endregion
				}
				else
				{
					ExtractedCountDelegate extractedDelegate=new ExtractedCountDelegate(UpdateExtractedCount);
					object [] value={total};
					this.Invoke(extractedDelegate,value);
				}
			}
			catch{}

			#region Status Label

			try
			{
				if(lblStatus.InvokeRequired)
				{
					ExtractedCountDelegate statusDelegate=new ExtractedCountDelegate(UpdateExtractedCount);
					object[] value={total};
					this.Invoke(statusDelegate,value);
				}
				else
				{
					if(total==0)
					{
						lblStatus.Visible=true;
						lblStatus.Text="Extraction begins...";
					}
					else if(total==1)
					{
						lblStatus.Visible=true;
						lblStatus.Text="Initializing...";
					}
					else if(total!=-2)
					{
						lblStatus.Visible=true;
						lblStatus.Text=total.ToString()+" file(s) to process! \t Depending on the amount and size of the file(s) selected, this may take several minutes. Thank you for your patience.";
					}
				}

			}
			catch{}

			#endregion
		}

		delegate void SearchedCountDelegate(int Total);
		/// <summary>
		/// Same marshalling as UpdateExtractedCount, but without a catch: a value above
		/// progressSearch.Maximum (100 unless changed) reaches the caller as an exception. A value
		/// of 0 shows "Searching..." instead of a count.
		/// </summary>
		private void UpdateSearchedCount(int total)
		{
			if(lblSearched.InvokeRequired==false)
			{
				progressSearch.Visible=true;
				if(total!=0)
					lblSearched.Text="File(s) Searched : "+total.ToString();
				else
					lblSearched.Text="Searching...";
				if(total>0)
					progressSearch.Value=total;
			}
			else
			{
				SearchedCountDelegate searchedDelegate=new SearchedCountDelegate(UpdateSearchedCount);
				object [] value={total};
				this.Invoke(searchedDelegate,value);
			}
		}

		/// <summary>
		/// Signature used to re-enter ResetControls on the UI thread.
		/// </summary>
		delegate void ResetDelegate();
		#endregion

		#region Activation and deactivation methods

		/// <summary>
		/// Turns the embedded Base64 text back into bytes, passes them through a UTF-8 string and
		/// back, and hands them to the Aspose.Email license as a stream. Invalid text or a rejected
		/// license is swallowed, so the form still opens without this license being set.
		/// </summary>
		private void ApplyLicense()
		{
			try
			{
				string str_Lic="<ASPOSE_EMAIL_LICENSE_BASE64>";
				Byte[] bytesEncoded=System.Convert.FromBase64String(str_Lic);
				char[] charsDecoded=System.Text.Encoding.UTF8.GetString(bytesEncoded).ToCharArray();
				Byte[] bytes=System.Text.Encoding.UTF8.GetBytes(charsDecoded);
				System.IO.Stream stream = new System.IO.MemoryStream(bytes);
				Aspose.Email.License license=new Aspose.Email.License();
				license.SetLicense(stream);
			}
			catch{}
		}
		#endregion

		/// <summary>
		/// Returns a new array with every byte XORed with iValue, leaving the input unchanged. For
		/// 0x41 and 0x20 the result is 0x61, and applying 0x20 again gives 0x41 back. iValue must
		/// lie in 0..255; for any other value every result falls outside a byte, so a non-empty
		/// input makes Convert.ToByte throw OverflowException.
		/// </summary>
		public byte[] GetBytes(byte[] szData,int iValue)
		{
			byte[] szRead=new byte[szData.Length];
			for(int i=0;i<szData.Length;i++)
				szRead[i]=System.Convert.ToByte(szData[i] ^ iValue);
			return szRead;
		}
		/// <summary>
		/// Returns the form to its idle state after a run, going through Invoke when called from
		/// the worker. Restoring btnExtract's text to "Extract vCards" makes the next click start a
		/// run instead of showing the abort prompt, and blCancel and extractedCount are cleared for
		/// that run. srcMboxFiles is kept but txtDestination is emptied, so a new destination must
		/// be chosen before the next start.
		/// </summary>
		private void ResetControls()
		{
			try
			{
				if(txtSource.InvokeRequired==false)
				{
					#region ThreadSafe Block

					selectedFiles.Clear();
					lblSource.Focus();

					txtSource.Text="";
					txtDestination.Text="";

					progressSearch.Value=0;
					progressSearch.Visible=false;
					lblComments.Visible=false;
					progressExtract.Visible=false;
					lblStatus.Visible=false;


					lblSearched.Text="";
					lblSource.Text="";
					lblExtracted.Text="";
					btnExtract.Text="Extract vCards";
					blCancel=false;
					cmbFolderStructure.Enabled=true;
					txtDestination.Enabled=true;
					btnBrowse.Enabled=true;
					extractedCount=0;
					#endregion
				}
				else
				{
					ResetDelegate resetDelegate=new ResetDelegate(ResetControls);
					this.Invoke(resetDelegate);
				}
			}
			catch{}
		}

		/// <summary>
		/// Methods used to obtain file formats from full path
		/// </summary>

		private string GetFileName(string path)
		{
			// Text after the last backslash: C:\a\b.vcf gives b.vcf. A path ending in a backslash
			// gives an empty string, and a path with no backslash comes back whole.
			int iIndex=path.LastIndexOf(@"\");
			if(iIndex !=-1)
			{
				return path.Substring(iIndex+1,path.Length - iIndex-1);
			}
			else
				return path;

		}
		/// <summary>
		/// Text before the last backslash, without the backslash itself: C:\a\b.vcf gives C:\a and
		/// C:\ gives C:. A path with no backslash, including an empty one, is returned unchanged.
		/// </summary>
		private string GetDirectoryName(string path)
		{
			int iIndex=path.LastIndexOf(@"\");
			return  ( iIndex!=-1)?path.Substring(0,iIndex):path;
		}

		/// <summary>
		/// Lower-cases first because TextInfo.ToTitleCase leaves all-capital words as they are, so
		/// JOHN SMITH becomes John Smith under the current culture's rules.
		/// </summary>
		private string ToTitleCase(string text)
		{
			return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
		}
		#region Menu item control click Events

		#region Help Section

		/// <summary>
		/// Starts explorer with helpFilePath, which this class only ever sets to an empty string,
		/// and blocks the UI thread until that process exits. InitializeDefaults then replaces the
		/// destination with a new timestamped desktop folder and sets saveType to "Folder".
		/// </summary>
		private void OpenHelpFolder_Click(System.Object sender, System.EventArgs e)
		{
			System.Diagnostics.Process helpProcess = System.Diagnostics.Process.Start("explorer", helpFilePath);
			helpProcess.WaitForExit();

			InitializeDefaults();
		}

		#endregion


		#endregion

		/// <summary>
		/// Every close asks for confirmation, whether or not a job is running. The session temp
		/// folder is deleted only on Yes, after a running job has finished its current source
		/// file and reported the cancel, and a failure there does not block closing.
		/// </summary>
		private void frmMainControl_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			string strQText="Your current extraction job is about to abort.\nClosing window may result in inconsistent results w.r.t file extraction process. \nClick on 'Yes' to continue.";
			System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.YesNo;
			DialogResult dlg=System.Windows.Forms.MessageBox.Show(strQText,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Question);
			if(dlg==System.Windows.Forms.DialogResult.Yes)
			{
				// A running extraction is cancelled as Abort does, and waited for while its calls
				// onto this thread are pumped, so it ends before its temp folder goes.
				blCancel=true;
				// Join returns true once the worker has ended, and immediately if it already had;
				// a null worker, before any run, skips the wait.
				while(workerThread!=null && !workerThread.Join(50))
					System.Windows.Forms.Application.DoEvents();

				try
				{
					System.IO.Directory.Delete(tempFolderPath,true);
				}
				catch{}

				e.Cancel=false;
			}
			else
			{
				e.Cancel=true;
			}
		}
		private void savePstDialog_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		/// <summary>
		/// Menu route for picking an output. In folder mode it creates a timestamped subfolder
		/// inside the chosen folder right away and sets saveType to "Folder". In PST mode it offers
		/// a timestamped file name and, on OK, sets saveType to "File". txtDestination is emptied
		/// first, so cancelling either dialog leaves no destination and the next start is refused.
		/// </summary>
		private void ChooseDestination_Click(System.Object sender, System.EventArgs e)
		{
			if(folderStructureOption!=0)
			{
				txtDestination.Text=string.Empty;
				folderBrowserDialog.SelectedPath=string.Empty;
				if(folderBrowserDialog.ShowDialog()!=DialogResult.OK)
				{
					return;
				}
				else
				{
					string strTimeStamp,strTemp;
					strTimeStamp=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");
					strTemp=folderBrowserDialog.SelectedPath;
					strTemp+="\\IPWorks vCard Organizer - "+strTimeStamp;
					System.IO.Directory.CreateDirectory(strTemp);

					txtDestination.Text=strTemp;
					saveType=@"Folder";
				}
			}
			else if(folderStructureOption==0)
			{
				txtDestination.Text=string.Empty;

				string strTimeStamp=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");

				string strSugg="IPWorks vCard Organizer PST - "+strTimeStamp;
				savePstDialog.FileName=strSugg;
				if(savePstDialog.ShowDialog()==DialogResult.OK)
				{
					txtDestination.Text=savePstDialog.FileName;
					saveType=@"File";
				}
			}
		}

		private void About_Click(System.Object sender, System.EventArgs e)
		{
			new About().ShowDialog();
		}

		/// <summary>
		/// Second start/abort entry, wired to picBuyNow. It matches btnExtract_Click except that
		/// its empty-list message differs, it neither creates the destination folder nor handles
		/// saveType "File", and it also locks txtDestination.
		/// </summary>
		private void picBuyNow_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if(btnExtract.Text=="Abort")
				{
					// The worker stays paused while the question is open and sees blCancel only
					// before its next source file after Resume; answering No clears any earlier
					// request.
					if(workerThread!=null)
						workerThread.Suspend();

					string strText="Abort in progress...\n\nDo you want to terminate extraction process? Click on 'Yes' to confirm.";

					System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.YesNo;
					DialogResult dlg=System.Windows.Forms.MessageBox.Show(strText,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Question);
					if(dlg==System.Windows.Forms.DialogResult.Yes)
						blCancel=true;
					else
						blCancel=false;

					if(workerThread!=null)
						workerThread.Resume();
				}
				else
				{
					// Maximum is set before the empty check and equals the file count, not the
					// card count.
					progressExtract.Maximum=srcMboxFiles.Count;
					if(srcMboxFiles.Count==0)
					{
						String strMessage="No vCard file has been selected!";
						System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.OK;
						System.Windows.Forms.MessageBox.Show(strMessage,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					if(txtDestination.Text.Trim()!=string.Empty)
					{
						if(saveType==@"Folder")
						{
							workerThread=new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractToFolders));
							if(workerThread!=null)
							{
								btnExtract.Text="Abort";
								txtDestination.Enabled=false;
								btnBrowse.Enabled=false;
								cmbFileNaming.Enabled=false;
								cmbFolderStructure.Enabled=false;
							}
							workerThread.Start();
						}
					}
					else
					{
						String strMessage="Please enter a valid destination directory!";
						System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.OK;
						System.Windows.Forms.MessageBox.Show(strMessage,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// The help file is looked up relative to the current working directory, and nothing
		/// happens if it is missing. Otherwise it is started, the UI thread waits for that process
		/// to exit, and InitializeDefaults resets the output choices.
		/// </summary>
		private void OpenHelp_Click(System.Object sender, System.EventArgs e)
		{
			if(System.IO.File.Exists("IWSHelp.chm"))
			{
				System.Diagnostics.Process helpProcess = System.Diagnostics.Process.Start("IWSHelp.chm", helpFilePath);
				helpProcess.WaitForExit();

				InitializeDefaults();
			}
		}
		/// <summary>
		/// Menu abort: acts only while btnExtract shows Abort, with the same suspend, ask and
		/// resume steps as the button.
		/// </summary>
		private void Abort_Click(System.Object sender, System.EventArgs e)
		{
			if(btnExtract.Text=="Abort")
			{
				if(workerThread!=null)
					workerThread.Suspend();

				string strText="Abort in progress...\n\nDo you want to terminate extraction process? Click on 'Yes' to confirm.";

				System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.YesNo;
				DialogResult dlg=System.Windows.Forms.MessageBox.Show(strText,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Question);
				if(dlg==System.Windows.Forms.DialogResult.Yes)
					blCancel=true;
				else
					blCancel=false;

				if(workerThread!=null)
					workerThread.Resume();
			}
		}

		private void cmbFileNaming_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// An index from 0 to 10 picks the pattern in BuildSaveName.
			fileNamingOption=cmbFileNaming.SelectedIndex;
		}
		private void cmbFolderStructure_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Switches the output mode and proposes a destination. Index 0 selects PST: saveType
			// becomes "File", file naming is locked, and the destination is a desktop path ending
			// in a timestamped .pst name that savePstDialog also suggests. Any other index selects
			// folder output with a timestamped desktop folder that is not created until a run
			// starts; file naming stays locked for indexes 1 and 6.
			txtDestination.Text="";
			folderStructureOption=cmbFolderStructure.SelectedIndex;
			if(folderStructureOption==0)
			{
				cmbFileNaming.Enabled=false;
				txtDestination.Text=System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				savePstDialog.InitialDirectory=txtDestination.Text;

				saveType=@"File";

				string strTime=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");

				string strSugg="IPWorks vCard Organizer PST - "+strTime;
				savePstDialog.FileName=strSugg;
				txtDestination.Text += @"\"+strSugg+".pst";
			}
			else 
			{ 
				if(folderStructureOption==6 || folderStructureOption==1)
					cmbFileNaming.Enabled=false;
				else
					cmbFileNaming.Enabled=true;

				string strTime,strS;
				strTime=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");
				strS=System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				strS+="\\IPWorks vCard Organizer - "+strTime;
				txtDestination.Text=strS;
				saveType=@"Folder";
			}
		}

		private void gridFiles_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// One button both starts and aborts. btnExtract.Text chooses the branch; it is set to
		/// Abort here and back to "Extract vCards" by ResetControls.
		/// </summary>
		private void btnExtract_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				#region Pause

				if(btnExtract.Text=="Abort")
				{
					// The worker is suspended wherever it is while the prompt is open, then
					// resumed. Yes sets blCancel, which the extractor sees before its next source
					// file; No clears it. The text reads Abort only from start until the worker's
					// ResetControls call, so the thread is normally still running here.
					if(workerThread!=null)
						workerThread.Suspend();

					string strText="Abort in progress...\n\nDo you want to terminate extraction process? Click on 'Yes' to confirm.";

					System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.YesNo;
					DialogResult dlg=System.Windows.Forms.MessageBox.Show(strText,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Question);
					if(dlg==System.Windows.Forms.DialogResult.Yes)
						blCancel=true;
					else
						blCancel=false;

					if(workerThread!=null)
						workerThread.Resume();
				}

				#endregion

				#region Start
				else
				{
					// Maximum counts source files, while UpdateExtractedCount feeds it card
					// counts.
					progressExtract.Maximum=srcMboxFiles.Count;
					if(srcMboxFiles.Count==0)
					{
						String strMessage="Please select a valid file or folder!";
						System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.OK;
						System.Windows.Forms.MessageBox.Show(strMessage,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					if(txtDestination.Text.Trim()!=string.Empty)
					{
						if(saveType==@"Folder")
						{
							// Folder mode creates the destination if it was only proposed, for
							// example by InitializeDefaults.
							if(!System.IO.Directory.Exists(txtDestination.Text))
								System.IO.Directory.CreateDirectory(txtDestination.Text);
							// A new Thread is a foreground thread by default, so the process stays
							// up until the run ends; FormClosing also waits for it.
							workerThread=new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractToFolders));
							if(workerThread!=null)
							{
								btnExtract.Text="Abort";
								btnBrowse.Enabled=false;
								cmbFileNaming.Enabled=false;
								cmbFolderStructure.Enabled=false;
							}
							workerThread.Start();
						}
						else if(saveType=="File")
						{
							// PST mode starts ExtractToPst. File naming and structure stay locked
							// until ResetControls re-enables the structure list.
							workerThread=new System.Threading.Thread(new System.Threading.ThreadStart(this.ExtractToPst));
							if(workerThread!=null)
							{
								btnExtract.Text="Abort";
								cmbFileNaming.Enabled=false;
								cmbFolderStructure.Enabled=false;
							}
							workerThread.Start();
						}
					}
					else
					{
						String strMessage="Please enter a valid destination directory!";
						System.Windows.Forms.MessageBoxButtons mBtn=System.Windows.Forms.MessageBoxButtons.OK;
						System.Windows.Forms.MessageBox.Show(strMessage,strMessageBoxCaption,mBtn,System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
			}
				#endregion

			#region Catch statement

			catch(System.Exception ex)
			{
				// Errors while starting show the full exception text.
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}

			#endregion
		}

		/// <summary>
		/// Creates a timestamped subfolder inside the chosen folder at once and switches to folder
		/// output whatever the structure index is. Cancelling leaves the destination empty, because
		/// it is cleared first.
		/// </summary>
		private void btnBrowse_Click(System.Object sender, System.EventArgs e)
		{
			txtDestination.Text=string.Empty;
			folderBrowserDialog.SelectedPath=string.Empty;
			if(folderBrowserDialog.ShowDialog()==DialogResult.OK)
			{
				string strTimeStamp,strTemp;
				strTimeStamp=System.DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss-fff");
				strTemp=folderBrowserDialog.SelectedPath;
				strTemp+="\\IPWorks vCard Organizer - "+strTimeStamp;
				System.IO.Directory.CreateDirectory(strTemp);

				txtDestination.Text=strTemp;

				saveType=@"Folder";
			}
		}

		#region Form Component declaration

        public System.Windows.Forms.DataGridView dataGridView1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressSearch;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// Read-only text that holds the output folder or PST path; the worker reads its Text
		/// directly during a run.
		/// </summary>
		private System.Windows.Forms.TextBox txtDestination;
		/// <summary>
		/// Its FileName also becomes the PST root's display name in ExtractToPst.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog savePstDialog;
		private System.Windows.Forms.RadioButton radioUnused;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Label lblSearched;
		private System.Windows.Forms.Button btnHidden;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Label lblExtracted;
		/// <summary>
		/// Marquee style; its Value follows the card count.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressExtract;
		private System.Windows.Forms.Label lblComments;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.DataGridView gridFiles;
		private System.Windows.Forms.GroupBox grpDonate;
		private System.Windows.Forms.PictureBox picCustomerCare;
		private System.Windows.Forms.PictureBox picBuyNow;
		private System.Windows.Forms.Button btnWebsite;
		/// <summary>
		/// Hidden at run time, like cmbFolderStructure, so both indexes are set only from code.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbFileNaming;
		private System.Windows.Forms.ComboBox cmbFolderStructure;
		private System.Windows.Forms.Label lblOutputFormat;
		private System.Windows.Forms.Label lblFolderStructure;
		private System.Windows.Forms.Button btnExtract;
		private System.Windows.Forms.Label lblSaveAs;
		private System.Windows.Forms.PictureBox picBanner;
		/// <summary>
		/// The three filter choices read by ReadFolderStructure. rbWithAttachment starts checked,
		/// so by default only cards with attachments are written.
		/// </summary>
		private System.Windows.Forms.RadioButton rbWithAttachment;
		private System.Windows.Forms.RadioButton rbWithoutAttachment;
		private System.Windows.Forms.RadioButton rbAllAttachments;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuChooseDestination;
		private System.Windows.Forms.MenuItem mnuAbort;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuOpenHelp;
		private System.Windows.Forms.MenuItem mnuOpenHelpFolder;
		private System.Windows.Forms.MenuItem mnuAbout;

		/// <summary>
		/// Designer layout: creates every control, sets sizes and texts, and wires the handlers,
		/// including Load, both combo handlers and the menu items. The client area is 667 by 281,
		/// so controls placed lower, such as lblSearched and lblExtracted, fall outside it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(frmMainControl));
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuChooseDestination = new System.Windows.Forms.MenuItem();
			this.mnuAbort = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuOpenHelp = new System.Windows.Forms.MenuItem();
			this.mnuOpenHelpFolder = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.progressSearch = new System.Windows.Forms.ProgressBar();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.txtDestination = new System.Windows.Forms.TextBox();
			this.savePstDialog = new System.Windows.Forms.SaveFileDialog();
			this.radioUnused = new System.Windows.Forms.RadioButton();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.lblSearched = new System.Windows.Forms.Label();
			this.btnHidden = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.lblExtracted = new System.Windows.Forms.Label();
			this.progressExtract = new System.Windows.Forms.ProgressBar();
			this.lblComments = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.gridFiles = new System.Windows.Forms.DataGridView();
			this.grpDonate = new System.Windows.Forms.GroupBox();
			this.picCustomerCare = new System.Windows.Forms.PictureBox();
			this.picBuyNow = new System.Windows.Forms.PictureBox();
			this.btnWebsite = new System.Windows.Forms.Button();
			this.cmbFileNaming = new System.Windows.Forms.ComboBox();
			this.cmbFolderStructure = new System.Windows.Forms.ComboBox();
			this.lblOutputFormat = new System.Windows.Forms.Label();
			this.lblFolderStructure = new System.Windows.Forms.Label();
			this.btnExtract = new System.Windows.Forms.Button();
			this.lblSaveAs = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.picBanner = new System.Windows.Forms.PictureBox();
			this.rbWithAttachment = new System.Windows.Forms.RadioButton();
			this.rbWithoutAttachment = new System.Windows.Forms.RadioButton();
			this.rbAllAttachments = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.gridFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCustomerCare)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBuyNow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuChooseDestination,
            this.mnuAbort});
			this.mnuFile.Text = "File";
			// 
			// mnuChooseDestination
			// 
			this.mnuChooseDestination.Index = 0;
			this.mnuChooseDestination.Text = "Choose Destination...";
			this.mnuChooseDestination.Click += new System.EventHandler(this.ChooseDestination_Click);
			// 
			// mnuAbort
			// 
			this.mnuAbort.Index = 1;
			this.mnuAbort.Text = "Abort";
			this.mnuAbort.Click += new System.EventHandler(this.Abort_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOpenHelp,
            this.mnuOpenHelpFolder,
            this.mnuAbout});
			this.mnuHelp.Text = "Help";
			// 
			// mnuOpenHelp
			// 
			this.mnuOpenHelp.Index = 0;
			this.mnuOpenHelp.Text = "Help";
			this.mnuOpenHelp.Click += new System.EventHandler(this.OpenHelp_Click);
			// 
			// mnuOpenHelpFolder
			// 
			this.mnuOpenHelpFolder.Index = 1;
			this.mnuOpenHelpFolder.Text = "Open Help Folder";
			this.mnuOpenHelpFolder.Click += new System.EventHandler(this.OpenHelpFolder_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 2;
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.About_Click);
			// 
			// progressSearch
			// 
			this.progressSearch.Location = new System.Drawing.Point(569, 403);
			this.progressSearch.Name = "progressSearch";
			this.progressSearch.Size = new System.Drawing.Size(31, 9);
			this.progressSearch.TabIndex = 51;
			this.progressSearch.Visible = false;
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			// 
			// txtDestination
			// 
			this.txtDestination.BackColor = System.Drawing.Color.White;
			this.txtDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDestination.Location = new System.Drawing.Point(194, 147);
			this.txtDestination.Name = "txtDestination";
			this.txtDestination.ReadOnly = true;
			this.txtDestination.Size = new System.Drawing.Size(457, 27);
			this.txtDestination.TabIndex = 12;
			// 
			// savePstDialog
			// 
			this.savePstDialog.Filter = "PST Files(*.PST)|*.pst";
			this.savePstDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.savePstDialog_FileOk);
			// 
			// radioUnused
			// 
			this.radioUnused.Location = new System.Drawing.Point(0, 0);
			this.radioUnused.Name = "radioUnused";
			this.radioUnused.Size = new System.Drawing.Size(104, 24);
			this.radioUnused.TabIndex = 0;
			// 
			// txtSource
			// 
			this.txtSource.BackColor = System.Drawing.Color.White;
			this.txtSource.Location = new System.Drawing.Point(250, 430);
			this.txtSource.Name = "txtSource";
			this.txtSource.ReadOnly = true;
			this.txtSource.Size = new System.Drawing.Size(184, 22);
			this.txtSource.TabIndex = 43;
			this.txtSource.Visible = false;
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSource.Location = new System.Drawing.Point(225, 128);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(0, 20);
			this.lblSource.TabIndex = 48;
			// 
			// lblSearched
			// 
			this.lblSearched.AutoSize = true;
			this.lblSearched.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSearched.Location = new System.Drawing.Point(16, 652);
			this.lblSearched.Name = "lblSearched";
			this.lblSearched.Size = new System.Drawing.Size(0, 18);
			this.lblSearched.TabIndex = 47;
			// 
			// btnHidden
			// 
			this.btnHidden.Location = new System.Drawing.Point(543, 428);
			this.btnHidden.Name = "btnHidden";
			this.btnHidden.Size = new System.Drawing.Size(75, 23);
			this.btnHidden.TabIndex = 75;
			this.btnHidden.Visible = false;
			// 
			// lblExtracted
			// 
			this.lblExtracted.AutoSize = true;
			this.lblExtracted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExtracted.Location = new System.Drawing.Point(413, 652);
			this.lblExtracted.Name = "lblExtracted";
			this.lblExtracted.Size = new System.Drawing.Size(0, 20);
			this.lblExtracted.TabIndex = 57;
			// 
			// progressExtract
			// 
			this.progressExtract.BackColor = System.Drawing.Color.Red;
			this.progressExtract.ForeColor = System.Drawing.Color.Red;
			this.progressExtract.Location = new System.Drawing.Point(33, 249);
			this.progressExtract.Name = "progressExtract";
			this.progressExtract.Size = new System.Drawing.Size(441, 10);
			this.progressExtract.Step = 1;
			this.progressExtract.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressExtract.TabIndex = 59;
			this.progressExtract.Visible = false;
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.BackColor = System.Drawing.Color.Transparent;
			this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblComments.ForeColor = System.Drawing.Color.Black;
			this.lblComments.Location = new System.Drawing.Point(406, 414);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(122, 17);
			this.lblComments.TabIndex = 66;
			this.lblComments.Text = "Comments Here";
			this.lblComments.Visible = false;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = System.Drawing.Color.White;
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.Color.Black;
			this.lblStatus.Location = new System.Drawing.Point(31, 227);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(262, 18);
			this.lblStatus.TabIndex = 67;
			this.lblStatus.Text = "Files have been successfully extracted!";
			this.lblStatus.Visible = false;
			// 
			// gridFiles
			// 
			this.gridFiles.AllowUserToAddRows = false;
			this.gridFiles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridFiles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.gridFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridFiles.Location = new System.Drawing.Point(67, 431);
			this.gridFiles.Name = "gridFiles";
			this.gridFiles.ReadOnly = true;
			this.gridFiles.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.gridFiles.RowHeadersVisible = false;
			this.gridFiles.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridFiles.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
			this.gridFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridFiles.Size = new System.Drawing.Size(216, 10);
			this.gridFiles.TabIndex = 49;
			this.gridFiles.Visible = false;
			this.gridFiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFiles_CellContentClick);
			// 
			// grpDonate
			// 
			this.grpDonate.BackColor = System.Drawing.Color.Transparent;
			this.grpDonate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.grpDonate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpDonate.Location = new System.Drawing.Point(569, 361);
			this.grpDonate.Name = "grpDonate";
			this.grpDonate.Size = new System.Drawing.Size(22, 13);
			this.grpDonate.TabIndex = 63;
			this.grpDonate.TabStop = false;
			this.grpDonate.Text = "Donate";
			this.grpDonate.Visible = false;
			// 
			// picCustomerCare
			// 
			this.picCustomerCare.Location = new System.Drawing.Point(0, 0);
			this.picCustomerCare.Name = "picCustomerCare";
			this.picCustomerCare.Size = new System.Drawing.Size(100, 10);
			this.picCustomerCare.TabIndex = 92;
			this.picCustomerCare.TabStop = false;
			this.picCustomerCare.Visible = false;
			// 
			// picBuyNow
			// 
			this.picBuyNow.BackColor = System.Drawing.Color.Transparent;
			this.picBuyNow.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picBuyNow.Location = new System.Drawing.Point(502, 361);
			this.picBuyNow.Name = "picBuyNow";
			this.picBuyNow.Size = new System.Drawing.Size(108, 36);
			this.picBuyNow.TabIndex = 74;
			this.picBuyNow.TabStop = false;
			this.picBuyNow.Click += new System.EventHandler(this.picBuyNow_Click);
			// 
			// btnWebsite
			// 
			this.btnWebsite.BackColor = System.Drawing.Color.White;
			this.btnWebsite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnWebsite.Enabled = false;
			this.btnWebsite.FlatAppearance.BorderSize = 0;
			this.btnWebsite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnWebsite.ForeColor = System.Drawing.Color.White;
			this.btnWebsite.Location = new System.Drawing.Point(192, 403);
			this.btnWebsite.Margin = new System.Windows.Forms.Padding(4);
			this.btnWebsite.Name = "btnWebsite";
			this.btnWebsite.Size = new System.Drawing.Size(109, 38);
			this.btnWebsite.TabIndex = 78;
			this.btnWebsite.UseVisualStyleBackColor = false;
			// 
			// cmbFileNaming
			// 
			this.cmbFileNaming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileNaming.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbFileNaming.FormattingEnabled = true;
			this.cmbFileNaming.Items.AddRange(new object[] {
            "Silver (Format vCard 2.1)",
            "Gold (Format vCard 3.0)",
            "Default",
            "Standard",
            "Normal",
            "Detailed",
            "Compact",
            "Complimentary",
            "Opaque",
            "Minimal",
            "Brief"});
			this.cmbFileNaming.Location = new System.Drawing.Point(603, 42);
			this.cmbFileNaming.Name = "cmbFileNaming";
			this.cmbFileNaming.Size = new System.Drawing.Size(24, 26);
			this.cmbFileNaming.TabIndex = 84;
			this.cmbFileNaming.Visible = false;
			this.cmbFileNaming.SelectedIndexChanged += new System.EventHandler(this.cmbFileNaming_SelectedIndexChanged);
			// 
			// cmbFolderStructure
			// 
			this.cmbFolderStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFolderStructure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbFolderStructure.FormattingEnabled = true;
			this.cmbFolderStructure.Items.AddRange(new object[] {
            "PST (Supports Conversion to Microsoft Office Outlook)",
            "Folders",
            "Not Applicable",
            "None",
            "NA",
            "Nil",
            "Natural",
            "Unregulated",
            "Unconstrained",
            "Raw",
            "Random",
            "No Structure"});
			this.cmbFolderStructure.Location = new System.Drawing.Point(495, 10);
			this.cmbFolderStructure.Name = "cmbFolderStructure";
			this.cmbFolderStructure.Size = new System.Drawing.Size(118, 26);
			this.cmbFolderStructure.TabIndex = 86;
			this.cmbFolderStructure.Visible = false;
			this.cmbFolderStructure.SelectedIndexChanged += new System.EventHandler(this.cmbFolderStructure_SelectedIndexChanged);
			// 
			// lblOutputFormat
			// 
			this.lblOutputFormat.AutoSize = true;
			this.lblOutputFormat.BackColor = System.Drawing.Color.Transparent;
			this.lblOutputFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOutputFormat.ForeColor = System.Drawing.Color.Black;
			this.lblOutputFormat.Location = new System.Drawing.Point(369, 9);
			this.lblOutputFormat.Name = "lblOutputFormat";
			this.lblOutputFormat.Size = new System.Drawing.Size(234, 23);
			this.lblOutputFormat.TabIndex = 87;
			this.lblOutputFormat.Text = "Select Output Format :";
			this.lblOutputFormat.Visible = false;
			// 
			// lblFolderStructure
			// 
			this.lblFolderStructure.AutoSize = true;
			this.lblFolderStructure.BackColor = System.Drawing.Color.Transparent;
			this.lblFolderStructure.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFolderStructure.ForeColor = System.Drawing.Color.Black;
			this.lblFolderStructure.Location = new System.Drawing.Point(406, 10);
			this.lblFolderStructure.Name = "lblFolderStructure";
			this.lblFolderStructure.Size = new System.Drawing.Size(211, 23);
			this.lblFolderStructure.TabIndex = 88;
			this.lblFolderStructure.Text = "Select Folder Structure :";
			this.lblFolderStructure.Visible = false;
			// 
			// btnExtract
			// 
			this.btnExtract.BackColor = System.Drawing.Color.RoyalBlue;
			this.btnExtract.FlatAppearance.BorderColor = System.Drawing.Color.RoyalBlue;
			this.btnExtract.FlatAppearance.BorderSize = 0;
			this.btnExtract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExtract.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExtract.ForeColor = System.Drawing.Color.White;
			this.btnExtract.Location = new System.Drawing.Point(495, 231);
			this.btnExtract.Name = "btnExtract";
			this.btnExtract.Size = new System.Drawing.Size(157, 37);
			this.btnExtract.TabIndex = 89;
			this.btnExtract.Text = "Extract vCards";
			this.btnExtract.UseVisualStyleBackColor = false;
			this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
			// 
			// lblSaveAs
			// 
			this.lblSaveAs.AutoSize = true;
			this.lblSaveAs.BackColor = System.Drawing.Color.Transparent;
			this.lblSaveAs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSaveAs.ForeColor = System.Drawing.Color.Black;
			this.lblSaveAs.Location = new System.Drawing.Point(5, 148);
			this.lblSaveAs.Name = "lblSaveAs";
			this.lblSaveAs.Size = new System.Drawing.Size(183, 23);
			this.lblSaveAs.TabIndex = 90;
			this.lblSaveAs.Text = "Save Extracted Files As :";
			// 
			// btnBrowse
			// 
			this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowse.ForeColor = System.Drawing.Color.Black;
			this.btnBrowse.Location = new System.Drawing.Point(543, 178);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(108, 29);
			this.btnBrowse.TabIndex = 91;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// picBanner
			// 
			this.picBanner.BackColor = System.Drawing.Color.White;
			this.picBanner.Location = new System.Drawing.Point(0, 214);
			this.picBanner.Name = "picBanner";
			this.picBanner.Size = new System.Drawing.Size(780, 67);
			this.picBanner.TabIndex = 93;
			this.picBanner.TabStop = false;
			// 
			// rbWithAttachment
			// 
			this.rbWithAttachment.AutoSize = true;
			this.rbWithAttachment.Checked = true;
			this.rbWithAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbWithAttachment.Location = new System.Drawing.Point(20, 31);
			this.rbWithAttachment.Name = "rbWithAttachment";
			this.rbWithAttachment.Size = new System.Drawing.Size(276, 28);
			this.rbWithAttachment.TabIndex = 94;
			this.rbWithAttachment.TabStop = true;
			this.rbWithAttachment.Text = "Insert Contacts with Attachment";
			this.rbWithAttachment.UseVisualStyleBackColor = true;
			// 
			// rbWithoutAttachment
			// 
			this.rbWithoutAttachment.AutoSize = true;
			this.rbWithoutAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbWithoutAttachment.Location = new System.Drawing.Point(19, 61);
			this.rbWithoutAttachment.Name = "rbWithoutAttachment";
			this.rbWithoutAttachment.Size = new System.Drawing.Size(302, 28);
			this.rbWithoutAttachment.TabIndex = 95;
			this.rbWithoutAttachment.Text = "Insert Contacts with no Attachment";
			this.rbWithoutAttachment.UseVisualStyleBackColor = true;
			// 
			// rbAllAttachments
			// 
			this.rbAllAttachments.AutoSize = true;
			this.rbAllAttachments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbAllAttachments.Location = new System.Drawing.Point(20, 91);
			this.rbAllAttachments.Name = "rbAllAttachments";
			this.rbAllAttachments.Size = new System.Drawing.Size(335, 28);
			this.rbAllAttachments.TabIndex = 96;
			this.rbAllAttachments.Text = "Insert Contacts with all Attachments";
			this.rbAllAttachments.UseVisualStyleBackColor = true;
			// 
			// frmMainControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightSkyBlue;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(667, 281);
			this.Controls.Add(this.rbAllAttachments);
			this.Controls.Add(this.rbWithoutAttachment);
			this.Controls.Add(this.rbWithAttachment);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblSaveAs);
			this.Controls.Add(this.btnExtract);
			this.Controls.Add(this.lblFolderStructure);
			this.Controls.Add(this.lblOutputFormat);
			this.Controls.Add(this.cmbFolderStructure);
			this.Controls.Add(this.cmbFileNaming);
			this.Controls.Add(this.btnWebsite);
			this.Controls.Add(this.picBuyNow);
			this.Controls.Add(this.picCustomerCare);
			this.Controls.Add(this.gridFiles);
			this.Controls.Add(this.txtDestination);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblComments);
			this.Controls.Add(this.grpDonate);
			this.Controls.Add(this.progressExtract);
			this.Controls.Add(this.lblExtracted);
			this.Controls.Add(this.progressSearch);
			this.Controls.Add(this.txtSource);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.lblSearched);
			this.Controls.Add(this.btnHidden);
			this.Controls.Add(this.picBanner);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.Name = "frmMainControl";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IPWorks vCard Organizer";
			this.Load += new System.EventHandler(this.frmMainControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCustomerCare)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBuyNow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
