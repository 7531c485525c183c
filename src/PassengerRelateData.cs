/// <summary>
/// Picks which saved passenger total ResetMissionTotalData_Passenger sets back to zero.
/// </summary>
public enum PassengerRelateData
{
    TotalPickUp, TotalOverDrop, TotalPickUp_CarTwo, TotalPickUp_CarFive, TotalExactDrop, TotalExactDrop_CarOne
}
