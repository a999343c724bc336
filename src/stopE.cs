/// <summary>
/// Value type of GameController.dicStopE, which nothing reads.
/// </summary>
public class stopE
{
}
