using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A property path built from its parts, joined with "/".
	/// </summary>
	public class DialogPropertyPath : PropertyPath
	{
		public DialogPropertyPath(object[] parts) : base(string.Join("/", parts)) { }
	}
}
