/// <summary>
/// Empty type fired through the Zenject SignalBus when a liquid object is lost.
/// </summary>
public class SignalWaterFail
{
}
