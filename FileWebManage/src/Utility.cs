using System;
using System.Collections.Generic;
using System.Web;

namespace FileWebManage
{
    /// <summary>
    /// The users' folders, and the client IDs handed out at login (kept in memory, one per login).
    /// </summary>
    public class Utility
    {
        static Dictionary<string, string> mClients = new Dictionary<string, string>();

        string mClientID;

        /// <summary>
        /// 客户端ID
        /// </summary>
        public string ClientID
        {
            get { return mClientID; }
        }

        /// <summary>
        /// The folder of the app that holds a folder per user.
        /// </summary>
        public static string RootPath
        {
            get { return HttpRuntime.AppDomainAppPath + "app_data/files/"; }
        }

        /// <summary>
        /// The user the client ID was handed out for, or null for an unknown one.
        /// </summary>
        public static User GetByClientID(string clientID)
        {
            string userName;
            lock (mClients)
            {
                if (clientID == null || !mClients.TryGetValue(clientID, out userName))
                    return null;
            }
            return (User.userName == userName).ListFirst<User>();
        }

        /// <summary>
        /// Hands out a new client ID for the user.
        /// </summary>
        public static Utility CreateClientID(string userName)
        {
            Utility client = new Utility { mClientID = Guid.NewGuid().ToString("N") };
            lock (mClients)
                mClients.Add(client.ClientID, userName);
            return client;
        }
    }
}
