/*
 * Admin-only user management for a web front end: listing users by name, deleting users and
 * switching their enabled flag. The delete and enable actions take an array of user IDs, so one
 * request can act on several users.
 */
using System.Collections.Generic;
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper, AdminFilter]
        public class UserList : UserBaseAction
        {
            /// <summary>
            /// Pattern passed to the name match that filters the user list.
            /// </summary>
            private string _match;
            private IList<UserView> _items;

            public string MatchName
            {
                get { return _match; }
                set { _match = value; }
            }

            [OutputXml, Bind(Fungible = typeof(List<UserView>))]
            public IList<UserView> Items
            {
                get { return _items; }
                set { _items = value; }
            }

            protected override void OnExecute()
            {
                // Replaces the whole Items list with the match result instead of appending to it.
                Items = User.userName.Match(MatchName).List<UserView>();
                base.OnExecute();
            }
        }

        [AdminFilter,ActionMapper]
        public class DeleteUser : UserBaseAction
        {
            private string[] _userID;

            public string[] UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }

            protected override void OnExecute()
            {
                (User.userID == UserID).Delete<User>();
                base.OnExecute();
            }
        }

        [ActionMapper, AdminFilter]
        public class EnabledUser : UserBaseAction
        {
            private string[] _userID;
            private bool _enabled;

            public string[] UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }

            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }

            protected override void OnExecute()
            {
                (User.userID == UserID).Edit<User>(User.enabled.NewValue(Enabled));
                base.OnExecute();
            }
        }
    }
}
