/// <summary>
/// Sound ids passed to CameraMove.playSound.
/// </summary>
public class Sounds {
    public const byte mine_hit = 2;
}
