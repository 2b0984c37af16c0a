namespace Ralvoro.Utils {
	/// <summary>
	/// The billing listeners' event data; nothing reads a member of it.
	/// </summary>
	public class CEvent {
	}
}
