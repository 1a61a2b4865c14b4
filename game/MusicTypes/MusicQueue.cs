/*
 * Three queue slots, then MusicQueueFull with value 3, one past the last slot.
 */
namespace MusicTypes
{
    public enum MusicQueue
    {
        MusicQueue1,
        MusicQueue2,
        MusicQueue3,
        MusicQueueFull
    }
}
