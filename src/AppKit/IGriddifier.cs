namespace TELTATRO.AppKit
{
	/// <summary>
	/// The interface of a grid that snaps positions; nothing calls through it.
	/// </summary>
	public interface IGriddifier
	{
	}
}
