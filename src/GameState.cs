/// <summary>
/// Tutorial comes first: it is the default of GameController.gameState, which stays so until the
/// gameplay tutorial is done (GamePlayTutorialCtrl sets Beginner when it is).
/// </summary>
public enum GameState
{
    Tutorial, Beginner, Easy, Started, Pregress, Normal, Hard, VeryHard, inMenuPage, notPlaying
}
