namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The path of a property of a document, such as "prop/primaryStylesheet".
	/// </summary>
	public class PropertyPath
	{
		private string mPath;

		public PropertyPath(string path) { mPath = path; }

		public override string ToString() { return mPath; }
	}

	/// <summary>
	/// Holds properties by path; the program that opens a dialog implements it.
	/// </summary>
	public interface IPropertyHolder
	{
		void SetProperty(PropertyPath path, string value);
		string GetProperty(PropertyPath path);
	}
}
