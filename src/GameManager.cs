/// <summary>
/// The game's state from scene to scene: the one instance that GameManager.Instance gives.
/// </summary>
public class GameManager
{
    public static readonly GameManager Instance = new GameManager();

    public int PlayGame, fruitSelect, fruitCount, FinalGame;
}
