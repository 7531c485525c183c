/// <summary>
/// Stay comes first: it is the car's state at start, and Car_Passenger_Ctrl drops a passenger
/// anywhere once carState is 0, that is once the car stands still.
/// </summary>
public enum CarState
{
    Stay, Move, Brake, Stop
}
