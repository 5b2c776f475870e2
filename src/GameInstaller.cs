using Zenject;

/// <summary>
/// Binds the signal bus of the play scene and declares the signals sent on it.
/// </summary>
public class GameInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        SignalBusInstaller.Install(Container);
        Container.DeclareSignal<SignalTouch>();
        Container.DeclareSignal<SignalWaterFail>();
    }
}
