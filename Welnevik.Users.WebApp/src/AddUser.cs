/*
 * On GET, saves 500 enabled sample users, numbered 0 to 499 in their names and e-mail addresses,
 * who all share one password.
 */
using System;
using Welnevik.Users;

namespace Welnevik.Users.WebApp
{
    public 	class AddUser:ActionBase
    {
        protected override void OnGet()
        {
            

                User user;
                for (int i = 0; i < 500; i++)
                {
                     user=new User ();
                     user.UserName = "sampleuser" + i;
                     user.UserPWD = "1234";
                     // Round-tripping through the short date string keeps only the date, so the
                     // time of day becomes midnight.
                     user.CreateDate = DateTime.Parse (DateTime.Now.ToShortDateString());
                     user.Enabled = true;
                     user.EMail = "sampleuser" + i + "@mail.example";
                    user.Save();
                }
            
            base.OnGet();
        }
    }
}
