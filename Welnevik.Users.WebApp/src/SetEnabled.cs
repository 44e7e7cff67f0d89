/*
 * Passes all names in the UserName array, with the Enabled flag, to UserService in one call; only
 * signed-in callers reach it.
 */
using Welnevik.Web.Services;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"SetEnabled")]
    public class SetEnabled : ActionBase
    {
        public string[] UserName { get; set; }
        public bool Enabled { get; set; }

        protected override void OnGet()
        {
            _UserService.Enabled(Enabled, UserName);

            base.OnGet();
        }

        protected override bool SigninAccess
        {
            get
            {
                return true;
            }
        }
    }
}
