/// <summary>
/// Which side a boxer, HP bar or charge bar belongs to.
/// </summary>
public enum PlayerNumber
{
    Player1,
    Player2
}
