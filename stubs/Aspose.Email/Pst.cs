// Stand-in for Aspose.Email's PST storage: the store is kept in memory and written as plain text
// on Dispose, not in Outlook's format.
using System.Collections.Generic;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
	public enum FileFormatVersion { Unicode }
	public enum StandardIpmFolder { Contacts }

	public class PersonalStorage : System.IDisposable
	{
		private string path;
		public FolderInfo Store=new FolderInfo(string.Empty);

		/// <summary>
		/// Creates the file at once, so a bad path fails here.
		/// </summary>
		public static PersonalStorage Create(string path,FileFormatVersion version)
		{
			System.IO.File.WriteAllText(path,string.Empty);
			PersonalStorage storage=new PersonalStorage();
			storage.path=path;
			return storage;
		}
		/// <summary>
		/// The root folder of that name, made when there is none yet.
		/// </summary>
		public FolderInfo CreatePredefinedFolder(string name,StandardIpmFolder kind)
		{
			if(string.IsNullOrEmpty(name))
				throw new System.ArgumentException("A folder needs a name.","name");
			return Store.GetSubFolder(name) ?? Store.AddSubFolder(name);
		}
		public FolderInfo GetPredefinedFolder(StandardIpmFolder kind)
		{
			return CreatePredefinedFolder("Contacts",kind);
		}
		/// <summary>
		/// Writes the root's display name, then each folder's path from the root, each followed by
		/// its contacts as vCards.
		/// </summary>
		public void Dispose()
		{
			System.Text.StringBuilder sbText=new System.Text.StringBuilder(Store.Name+"\r\n");
			foreach(FolderInfo folderSub in Store.subFolders)
				folderSub.Write(sbText,folderSub.Name);
			System.IO.File.WriteAllText(path,sbText.ToString());
		}
	}

	public class FolderInfo
	{
		internal string Name;
		internal List<FolderInfo> subFolders=new List<FolderInfo>();
		private List<MapiContact> contacts=new List<MapiContact>();

		internal FolderInfo(string name)
		{
			Name=name;
		}
		public FolderInfo GetSubFolder(string name)
		{
			return subFolders.Find(delegate(FolderInfo folder) { return folder.Name==name; });
		}
		public FolderInfo AddSubFolder(string name)
		{
			FolderInfo folder=new FolderInfo(name);
			subFolders.Add(folder);
			return folder;
		}
		public void ChangeDisplayName(string name)
		{
			Name=name;
		}
		public void AddMapiMessageItem(MapiContact contact)
		{
			contacts.Add(contact);
		}
		internal void Write(System.Text.StringBuilder sbText,string folderPath)
		{
			sbText.Append(folderPath+"\r\n");
			foreach(MapiContact contact in contacts)
				sbText.Append(contact.ToVCard()+"\r\n");
			foreach(FolderInfo folderSub in subFolders)
				folderSub.Write(sbText,folderPath+"/"+folderSub.Name);
		}
	}
}
