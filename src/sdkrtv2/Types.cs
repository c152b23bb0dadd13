/*
 * Declares the types the delegates and methods take; the enums define no members, so only their
 * default value 0 can be named without a cast.
 */
namespace sdkrtv2
{
    public enum TXCA_EVENT_CS
    {
    }

    public enum TXCA_WAKEUP_PROFILE_CS
    {
    }

    public enum TXCA_WAKEUP_TYPE_CS
    {
    }

    public enum TXCA_RESOURCE_FORMAT_CS
    {
    }

    public enum TXCA_AUDIO_DATA_FORMAT_CS
    {
    }

    public enum TXCA_PLAYLIST_ACTION_CS
    {
    }

    public sealed class TXCA_PARAM_SKILL_CS
    {
    }
}
