/// <summary>
/// Indexes Music_Controller's musicClips and boughtMusics, so its order must match musicClips.
/// </summary>
public enum MusicList
{
    One, Two, Three, Four, Five
}
