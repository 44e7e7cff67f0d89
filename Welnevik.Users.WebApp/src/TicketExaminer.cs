/*
 * Maps the TicketExaminer route to ActionBase's behaviour and adds nothing of its own.
 */
using Welnevik.Users;
using Welnevik.Web.Services;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"TicketExaminer")]
    public class TicketExaminer : ActionBase
    {
    }
}
