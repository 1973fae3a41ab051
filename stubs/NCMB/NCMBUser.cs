// Stand-in for NCMB's NCMBUser: sign-up and log-in against users kept in the local store (no real accounts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NCMB.Internal;

namespace NCMB
{
    public class NCMBUser : NCMBObject
    {
        public NCMBUser() : base("user") { }

        /// <summary>
        /// This is kept only in memory and is cleared when the store resets; NCMB's SDK also saves
        /// the current user locally so that it survives a restart.
        /// </summary>
        public static NCMBUser CurrentUser { get; internal set; }

        public string UserName
        {
            get { object v; return fields.TryGetValue("userName", out v) ? v as string : null; }
            set { fields["userName"] = value; }
        }

        public string Password { get; set; }

        public void SignUpAsync(NCMBCallback callback = null)
        {
            NCMBStore.Do(() =>
            {
                if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password)) throw new NCMBException("E400003", "userName and password are required");
                if (Find(UserName) != null) throw new NCMBException("E409001", "userName is already taken: " + UserName);
                fields["password"] = Hash(Password);
                SaveNow();
                CurrentUser = this;
            }, callback);
        }

        public static void LogInAsync(string name, string password, NCMBCallback callback = null)
        {
            NCMBStore.Do(() =>
            {
                var d = Find(name);
                if (d == null || !Equals(d.GetValueOrDefault("password"), Hash(password))) throw new NCMBException("E401002", "Authentication error: wrong user name or password");
                var u = new NCMBUser();
                u.Load(d);
                CurrentUser = u;
            }, callback);
        }

        public static void LogOutAsync(NCMBCallback callback = null) { NCMBStore.Do(() => CurrentUser = null, callback); }

        static Dictionary<string, object> Find(string name) { return NCMBStore.All("user").FirstOrDefault(d => Equals(d.GetValueOrDefault("userName"), name)); }

        static string Hash(string p) { return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(p ?? ""))); }
    }
}
