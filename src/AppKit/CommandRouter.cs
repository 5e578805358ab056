namespace TELTATRO.AppKit
{
	/// <summary>
	/// Takes the commands; the program that hosts the kit implements it.
	/// </summary>
	public interface IResponder
	{
		bool InvokeCommand(object sender, Command command);
	}

	public static class Router
	{
		public static IResponder FirstResponder { get; set; }
	}

	public static class CommandRouter
	{
		/// <summary>
		/// Hands command to responder; false when there is none or it does not take it.
		/// </summary>
		public static bool TryInvoke(IResponder responder, object sender, Command command)
		{
			return responder != null && responder.InvokeCommand(sender, command);
		}
	}
}
