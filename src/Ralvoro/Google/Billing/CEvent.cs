namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// The event object that DataEventHandlerFunction listeners take.
	/// </summary>
	public class CEvent
	{
	}
}
