/// <summary>
/// Game-wide events; StartRunning is raised when a run begins.
/// </summary>
public class EventControl {
	public delegate void EventStartRunning();

	public static EventStartRunning StartRunning;
}
