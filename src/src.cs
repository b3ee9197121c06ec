/// <summary>
/// Sound ids passed to CameraMove.playSound.
/// </summary>
public class src {
    public const byte mine_hit = 2;
}
