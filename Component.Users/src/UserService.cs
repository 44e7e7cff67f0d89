namespace Component.Users
{
    [Welnevik.Service.Service]
    public class UserService
    {
        /// <summary>
        /// The user with this name and password, or null.
        /// </summary>
        public User Login(string userName, string pwd)
        {
            return (User.userName == userName & User.sysPassWord == pwd).ListFirst<User>();
        }

        /// <summary>
        /// The user with this name, or null.
        /// </summary>
        public User GetByName(string userName)
        {
            return (User.userName == userName).ListFirst<User>();
        }
    }
}
