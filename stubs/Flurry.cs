// Plain stand-in for the Flurry analytics SDK (outside code), not its code: no analytics service is
// reached here, so an event is printed and taken as recorded.
namespace Analytics
{
	public static class Flurry
	{
		public static EventRecordStatus LogEvent(string eventName)
		{
			UnityEngine.Debug.Log("Flurry event: " + eventName);
			return EventRecordStatus.Recorded;
		}
	}
}
