// Stand-in for Aspose.Email's MAPI contacts: a contact is kept as its vCard property lines, and
// its .msg file is the same vCard text.
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
	public enum ContactSaveFormat { VCard, Msg }

	public class MapiContact
	{
		/// <summary>
		/// The card's property lines NAME;PARAMS:VALUE in order, unfolded, without BEGIN and END.
		/// </summary>
		internal List<string> lines=new List<string>();

		/// <summary>
		/// Reads one card. A line that starts with a space or tab continues the line before it;
		/// a missing END:VCARD line is no error.
		/// </summary>
		public static MapiContact FromVCard(string path,System.Text.Encoding encoding)
		{
			MapiContact contact=new MapiContact();
			foreach(string strLine in System.IO.File.ReadAllText(path,encoding).Replace("\r\n","\n").Split('\n'))
			{
				if((strLine.StartsWith(" ") || strLine.StartsWith("\t")) && contact.lines.Count>0)
					contact.lines[contact.lines.Count-1]+=strLine.Substring(1);
				else if(strLine.Trim().Length>0 && NameOf(strLine)!="BEGIN" && NameOf(strLine)!="END")
					contact.lines.Add(strLine.TrimEnd('\r'));
			}
			return contact;
		}
		public void Save(string path)
		{
			Save(path,ContactSaveFormat.VCard);
		}
		public void Save(string path,ContactSaveFormat format)
		{
			System.IO.File.WriteAllText(path,ToVCard());
		}
		internal string ToVCard()
		{
			return "BEGIN:VCARD\r\n"+string.Join("\r\n",lines.ToArray())+"\r\nEND:VCARD";
		}

		#region Property lines

		private static string NameOf(string line)
		{
			string strName=line.Split(';',':')[0].ToUpperInvariant();
			return strName.Substring(strName.IndexOf('.')+1);
		}
		private static string ValueOf(string line)
		{
			return line.Substring(line.IndexOf(':')+1);
		}
		/// <summary>
		/// The parameters of a line, upper-cased, with each TYPE value as a parameter of its own:
		/// TEL;TYPE=WORK,FAX:1 gives WORK and FAX.
		/// </summary>
		private static List<string> ParamsOf(string line)
		{
			List<string> listParams=new List<string>();
			int iColon=line.IndexOf(':');
			string[] arrParams=(iColon==-1?line:line.Substring(0,iColon)).ToUpperInvariant().Split(';');
			for(int i=1;i<arrParams.Length;i++)
				listParams.AddRange((arrParams[i].StartsWith("TYPE=")?arrParams[i].Substring(5):arrParams[i]).Split(','));
			return listParams;
		}
		/// <summary>
		/// An attachment is a PHOTO, LOGO, SOUND or KEY carrying its data inline, base64-encoded or
		/// as a data: URI; one that only points to a URL is none.
		/// </summary>
		internal static bool IsAttachment(string line)
		{
			string strName=NameOf(line);
			if(strName!="PHOTO" && strName!="LOGO" && strName!="SOUND" && strName!="KEY")
				return false;
			List<string> listParams=ParamsOf(line);
			return listParams.Contains("ENCODING=B") || listParams.Contains("ENCODING=BASE64") || ValueOf(line).TrimStart().ToLowerInvariant().StartsWith("data:");
		}
		/// <summary>
		/// The components of the first line of that name whose types hold every type in
		/// withTypes and none in withoutTypes, padded with empty strings; all empty if none.
		/// </summary>
		private string[] Components(string name,string[] withTypes,string[] withoutTypes)
		{
			string[] arrParts=new string[7];
			foreach(string strLine in lines)
			{
				List<string> listParams=ParamsOf(strLine);
				if(NameOf(strLine)==name && System.Array.TrueForAll(withTypes,listParams.Contains) && !System.Array.Exists(withoutTypes,listParams.Contains))
				{
					string[] arrValue=ValueOf(strLine).Split(';');
					System.Array.Copy(arrValue,arrParts,System.Math.Min(arrValue.Length,arrParts.Length));
					break;
				}
			}
			for(int i=0;i<arrParts.Length;i++)
				arrParts[i]=arrParts[i] ?? string.Empty;
			return arrParts;
		}
		private string Value(string name,params string[] withTypes)
		{
			return Components(name,withTypes,new string[0])[0];
		}
		private ContactAddress Address(string[] withTypes,string[] withoutTypes)
		{
			string[] arrParts=Components("ADR",withTypes,withoutTypes);
			return new ContactAddress { Street=arrParts[2],City=arrParts[3],StateOrProvince=arrParts[4],PostalCode=arrParts[5],Country=arrParts[6] };
		}

		#endregion

		#region Typed views

		public ContactName NameInfo
		{
			get
			{
				string[] arrParts=Components("N",new string[0],new string[0]);
				return new ContactName { Surname=arrParts[0],GivenName=arrParts[1],MiddleName=arrParts[2],DisplayNamePrefix=arrParts[3],Generation=arrParts[4] };
			}
		}
		public ContactProfessional ProfessionalInfo
		{
			get
			{
				string[] arrOrg=Components("ORG",new string[0],new string[0]);
				return new ContactProfessional { CompanyName=arrOrg[0],DepartmentName=arrOrg[1],Title=Value("TITLE") };
			}
		}
		public ContactAddresses PhysicalAddresses
		{
			get
			{
				return new ContactAddresses { WorkAddress=Address(new string[] { "WORK" },new string[0]),HomeAddress=Address(new string[] { "HOME" },new string[0]),OtherAddress=Address(new string[0],new string[] { "WORK","HOME" }) };
			}
		}
		public ContactTelephones Telephones
		{
			get
			{
				string[] arrFax={ "FAX" };
				return new ContactTelephones { BusinessTelephoneNumber=Components("TEL",new string[] { "WORK" },arrFax)[0],HomeTelephoneNumber=Components("TEL",new string[] { "HOME" },arrFax)[0],MobileTelephoneNumber=Value("TEL","CELL") };
			}
		}
		public ContactElectronicAddresses ElectronicAddresses
		{
			get
			{
				return new ContactElectronicAddresses { BusinessFax=new ContactFax { FaxNumber=Value("TEL","WORK","FAX") },Email1=new ContactEmail { EmailAddress=Value("EMAIL") } };
			}
		}
		public ContactPersonal PersonalInfo
		{
			get
			{
				return new ContactPersonal { Notes=Value("NOTE"),Gender=Value("GENDER"),SpouseName=Value("X-SPOUSE") };
			}
		}
		public ContactOtherFields OtherFields
		{
			get
			{
				return new ContactOtherFields { Private=Value("CLASS").Trim().ToUpperInvariant()=="PRIVATE" };
			}
		}

		#endregion
	}

	public class ContactName { public string Surname,GivenName,MiddleName,DisplayNamePrefix,Generation; }
	public class ContactProfessional { public string CompanyName,DepartmentName,Title; }
	public class ContactAddress { public string Street,City,StateOrProvince,PostalCode,Country; }
	public class ContactAddresses { public ContactAddress WorkAddress,HomeAddress,OtherAddress; }
	public class ContactTelephones { public string BusinessTelephoneNumber,HomeTelephoneNumber,MobileTelephoneNumber; }
	public class ContactFax { public string FaxNumber; }
	public class ContactEmail { public string EmailAddress; }
	public class ContactElectronicAddresses { public ContactFax BusinessFax; public ContactEmail Email1; }
	public class ContactPersonal { public string Notes,Gender,SpouseName; }
	public class ContactOtherFields { public bool Private; }

	/// <summary>
	/// A message file loaded back: here it always holds a contact.
	/// </summary>
	public class MapiMessage
	{
		private MapiContact contact;
		public MapiAttachmentCollection Attachments;

		public static MapiMessage Load(string path)
		{
			MapiMessage message=new MapiMessage();
			message.contact=MapiContact.FromVCard(path,System.Text.Encoding.UTF8);
			message.Attachments=new MapiAttachmentCollection(message.contact.lines);
			return message;
		}
		public MapiContact ToMapiMessageItem()
		{
			return contact;
		}
	}

	public class MapiAttachmentCollection
	{
		private List<string> lines;

		internal MapiAttachmentCollection(List<string> lines)
		{
			this.lines=lines;
		}
		public int Count
		{
			get { return lines.FindAll(MapiContact.IsAttachment).Count; }
		}
	}
}
