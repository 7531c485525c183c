/// <summary>
/// The gameplay tutorial's steps, in the order they are played.
/// </summary>
public enum TutorialState
{
    RightTouch, LeftTouch, PassenerPick, DropPassenger, CrossRoad, ExtraLives, Death
}
