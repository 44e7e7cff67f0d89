namespace DKP.Service
{
    /// <summary>
    /// The service LoginVerify lets ListUserByGroup, ListUser, ListGroup and ListDetail through
    /// without a login; those methods are named only there.
    /// </summary>
    public class LogicService
    {
    }
}
