using Welnevik.Users;
using NClay.Web.Service;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"TicketExaminer")]
    public class TicketExaminer : ActionBase
    {
    }
}
