// Stand-in for Aspose.Email, a paid library that no registry here serves. It keeps contacts as
// their vCard property lines and writes plain-text .msg and .pst files, not Outlook's formats.
namespace Aspose.Email
{
	/// <summary>
	/// Stands in for the vendor's licence check, which no key here passes: it always refuses.
	/// </summary>
	public class License
	{
		public void SetLicense(System.IO.Stream stream)
		{
			throw new System.InvalidOperationException("The licence is refused.");
		}
	}

	public class MailMessage
	{
		public string Subject=string.Empty;
		public string From=string.Empty;
		public System.DateTime Date;
	}
}

namespace Aspose.Email.Storage.Mbox
{
	public class MboxrdStorageWriter : System.IDisposable
	{
		private System.IO.FileStream stream;

		public MboxrdStorageWriter(string path,bool option)
		{
			stream=new System.IO.FileStream(path,System.IO.FileMode.Create);
		}
		public void Dispose()
		{
			stream.Dispose();
		}
	}
}
