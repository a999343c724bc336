/// <summary>
/// A police officer among the citizens; its spawn lists it in GameController.lstPoliceCitizen.
/// </summary>
public class CitizenPolice : Citizen
{
}
