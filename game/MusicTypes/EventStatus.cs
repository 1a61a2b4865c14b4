/*
 * Two-value flag for whether an event is waiting; defaults to NoEventPending.
 */
namespace MusicTypes
{
	public enum EventStatus
	{
		NoEventPending,
		EventPending,
	}
}
