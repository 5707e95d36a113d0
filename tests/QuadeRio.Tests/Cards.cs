using System.IO;

namespace QuadeRio.Tests
{
	/// <summary>
	/// A source tree of five cards: cards\top.vcf holds Bob (no VERSION line, PREF:PREF) and Carl;
	/// cards\work\team\team.vcf holds Anna (an inline photo) and Dora (an inline logo);
	/// cards\home\home.vcf holds Eve, whose photo only points to a URL.
	/// </summary>
	internal static class Cards
	{
		public static string Tree()
		{
			string strRoot=Path.Combine(Path.GetTempPath(),Path.GetRandomFileName(),"cards");
			Directory.CreateDirectory(Path.Combine(strRoot,"work","team"));
			Directory.CreateDirectory(Path.Combine(strRoot,"home"));
			File.WriteAllText(Path.Combine(strRoot,"top.vcf"),"BEGIN:VCARD\r\nFN:Bob\r\nTEL;PREF:PREF;TYPE=WORK:123\r\nEND:VCARD\r\nBEGIN:VCARD\r\nVERSION:3.0\r\nFN:Carl\r\nEND:VCARD\r\n");
			File.WriteAllText(Path.Combine(strRoot,"work","team","team.vcf"),"BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Anna\r\nPHOTO;ENCODING=b;TYPE=JPEG:QUJD\r\nEND:VCARD\r\nBEGIN:VCARD\r\nVERSION:3.0\r\nFN:Dora\r\nLOGO;ENCODING=BASE64:QUJD\r\nEND:VCARD\r\n");
			File.WriteAllText(Path.Combine(strRoot,"home","home.vcf"),"BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Eve\r\nPHOTO;VALUE=uri:http://example.com/eve.jpg\r\nEND:VCARD\r\n");
			return strRoot;
		}
		/// <summary>
		/// The FN of each card in an output file, joined with commas; "-" when there is no file.
		/// </summary>
		public static string Names(params string[] path)
		{
			string strFile=Path.Combine(path);
			if(!File.Exists(strFile))
				return "-";
			return string.Join(",",System.Array.ConvertAll(System.Text.RegularExpressions.Regex.Split(File.ReadAllText(strFile),"END:VCARD"),delegate(string card)
			{
				System.Text.RegularExpressions.Match match=System.Text.RegularExpressions.Regex.Match(card,"FN:(\\w+)");
				return match.Success?match.Groups[1].Value:null;
			})).Trim(',');
		}
		/// <summary>
		/// A new empty folder to extract into.
		/// </summary>
		public static string Folder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(),Path.GetRandomFileName())).FullName;
		}
	}
}
