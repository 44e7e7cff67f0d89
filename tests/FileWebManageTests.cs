/*
 * Drives the FileWebManage app over HTTP the way its client does: each request is a GET to
 * base/Action.xml?query, and its XML answer has a Result or an Error root. Several tests also look
 * at the files and folders the app keeps under app_data. Class setup runs once and fills the
 * shared state in order: the base URL, then the captcha code read from the ImageValidate image,
 * then the admin's client ID from a login that sends that code. Requests made through Get share
 * one cookie container, so the captcha fetch and every Register and Login send the same cookies
 * and the same code. Tests register their own users with random names and act through the client
 * ID each login returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Backend.Tests
{
    /// <summary>FileWebManage through HTTP as its client drives it: "/Action.xml" requests that answer XML.</summary>
    [TestClass]
    public class FileWebManageTests
    {
        /// <summary>
        /// Folder of the served app's data: user homes sit under files/&lt;name&gt;/ and the
        /// permissions table is in FileWebManage.db here. Paths are built by plain string joins, so
        /// the trailing slash matters.
        /// </summary>
        static readonly string mData = Path.Combine(Served.Root, "FileWebManage/src/app_data/");
        /// <summary>
        /// Shared by every call that goes through Get, including the captcha fetch in Start;
        /// uploads made with WebClient do not use it.
        /// </summary>
        static readonly CookieContainer mCookies = new CookieContainer();
        /// <summary>
        /// Set once by Start and read by every helper, so no helper works before Start has run.
        /// </summary>
        static string mUrl, mCode, mAdmin;

        /// <summary>
        /// The order matters: Get needs mUrl, and Login sends mCode, so the captcha has to be read
        /// before the admin logs in.
        /// </summary>
        [ClassInitialize]
        public static void Start(TestContext context)
        {
            mUrl = Served.Start("FileWebManage", 8111);
            // ImageValidate answers with an image rather than XML, so its stream goes to ReadCode
            // instead of XElement.Load.
            mCode = ReadCode(Get("ImageValidate", ""));
            // The ClientID from this login is what admin-only actions such as UserList and
            // DeleteUser receive as clientid.
            mAdmin = Login("admin", "admin").Element("ClientID").Value;
        }

        /// <summary>
        /// Builds e.g. Get("Login", "UserName=a") into mUrl + "/Login.xml?UserName=a". Values go in
        /// unencoded, so callers pass only text that is already valid in a URL.
        /// </summary>
        static Stream Get(string action, string query)
        {
            return Get(mUrl + "/" + action + ".xml?" + query, mCookies);
        }

        /// <summary>
        /// Reads the whole body into memory so the response can be closed at once. GetResponse
        /// throws WebException when the server answers with an error status, so such a test fails
        /// here.
        /// </summary>
        internal static Stream Get(string url, CookieContainer cookies)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            var stream = new MemoryStream();
            using (var response = request.GetResponse())
                response.GetResponseStream().CopyTo(stream);
            // Rewound so that XElement.Load or Bitmap starts from the first byte instead of the
            // end that CopyTo leaves.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Every XML action goes through here; the root element's local name tells Result from
        /// Error, which AssertError and several tests check.
        /// </summary>
        static XElement Call(string action, string query)
        {
            return XElement.Load(Get(action, query));
        }

        /// <summary>Reads the captcha as a person would: each 16 pixel cell against the digits drawn there in the same font.</summary>
        internal static string ReadCode(Stream png)
        {
            // The digit count is the width divided by 16, rounded down: a 64 pixel wide image
            // gives four cells, and any columns after the last whole cell are not read.
            using (var image = new Bitmap(png))
            using (var font = new Font(FontFamily.GenericMonospace, 14))
                return string.Concat(Enumerable.Range(0, image.Width / 16).Select(cell => "0123456789".First(digit =>
                {
                    // A white canvas as large as the captcha, with one candidate digit drawn at
                    // the cell's x offset and y = 2. It is compared only over that cell's 16
                    // columns and the full height.
                    using (var glyph = new Bitmap(image.Width, image.Height))
                    using (var g = Graphics.FromImage(glyph))
                    {
                        g.Clear(Color.White);
                        g.DrawString(digit.ToString(), font, Brushes.Black, cell * 16, 2);
                        // Every pixel must be exactly equal, so the image's drawing has to match
                        // this font, size and position. If no digit matches a cell, First throws
                        // InvalidOperationException and class setup fails.
                        return Enumerable.Range(cell * 16, 16).All(x => Enumerable.Range(0, image.Height).All(y => image.GetPixel(x, y) == glyph.GetPixel(x, y)));
                    }
                })));
        }

        static XElement Login(string name, string password)
        {
            // Returns the raw answer: a Result with ClientID and UploadSize on success, an Error
            // otherwise.
            return Call("Login", "UserName=" + name + "&UserPWD=" + password + "&Code=" + mCode);
        }

        /// <summary>Registers a new user and logs in; returns the client ID.</summary>
        static string NewUser(out string name)
        {
            // The letter u plus eight hex characters of a new Guid, nine characters in all, so
            // each test gets its own user and home folder.
            name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Fails the test at once if registration answered Error, for instance on a wrong
            // captcha code.
            Assert.AreEqual("Result", Call("Register", "UserName=" + name + "&UserPWD=pw&Code=" + mCode).Name.LocalName);
            return Login(name, "pw").Element("ClientID").Value;
        }

        static string UserID(string name)
        {
            // Lists users as admin, filtered by MatchName; Single throws unless exactly one UserID
            // element comes back.
            return Call("UserList", "clientid=" + mAdmin + "&MatchName=" + name).Descendants("UserID").Single().Value;
        }

        internal static void AssertError(string message, XElement answer)
        {
            // Checks both the root name and the full text. Value joins the text of all
            // descendants, so the message must match exactly.
            Assert.AreEqual("Error", answer.Name.LocalName);
            Assert.AreEqual(message, answer.Value);
        }

        [TestMethod]
        public void RegisterChecksTheCaptchaAndMakesTheFolder()
        {
            // Prefixing x to the real code gives a code that cannot match, while the name and
            // password stay valid.
            AssertError("验证码不正确!", Call("Register", "UserName=nobody&UserPWD=pw&Code=x" + mCode));
            string name;
            NewUser(out name);
            // Registration makes the new user's home folder under files/.
            Assert.IsTrue(Directory.Exists(mData + "files/" + name));
            // files/../<name> would be app_data/<name>; the name is refused, and the following
            // assertion confirms no folder appeared there.
            AssertError("用户名不正确!", Call("Register", "UserName=../" + name + "&UserPWD=pw&Code=" + mCode));
            Assert.IsFalse(Directory.Exists(mData + name));
        }

        [TestMethod]
        public void AdminHasTheFolderTheBuildMade()
        {
            // The admin answers ContentList with Result, so its home folder exists without the
            // admin having registered.
            Assert.AreEqual("Result", Call("ContentList", "clientid=" + mAdmin).Name.LocalName);
            // A random temp file name, a plus eight hex characters plus .txt, so the stored copy
            // is new each run.
            string file = Path.Combine(Path.GetTempPath(), "a" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            File.WriteAllText(file, "admin");
            // WebClient.UploadFile posts the file as multipart form data without mCookies. The
            // clientid in the query names the admin, and with no Path the file lands in the
            // admin's home.
            new WebClient().UploadFile(mUrl + "/UploadFile.xml?clientid=" + mAdmin, file);
            string stored = mData + "files/admin/" + Path.GetFileName(file);
            Assert.AreEqual("admin", File.ReadAllText(stored));
            // Removes the stored copy so the admin's folder does not keep one file per run.
            File.Delete(stored);
        }

        [TestMethod]
        public void LoginGivesClientIDAndUploadSize()
        {
            string name;
            NewUser(out name);
            // Each fresh user gets UploadSize 10240.
            Assert.AreEqual("10240", Login(name, "pw").Element("UploadSize").Value);
            // A wrong password and an unknown name get the same Error text.
            AssertError("用户名或密码不正确!", Login(name, "other"));
            AssertError("用户名或密码不正确!", Login("x" + name, "pw"));
        }

        [TestMethod]
        public void ContentListGivesFoldersThenFilesAndGoesUp()
        {
            string name, client = NewUser(out name);
            File.WriteAllText(mData + "files/" + name + "/a.txt", "a");
            Directory.CreateDirectory(mData + "files/" + name + "/docs/sub");
            XElement root = Call("ContentList", "clientid=" + client);
            // Folders come before files, and folder paths end with a slash. Only the top level is
            // listed, so docs/sub does not show here.
            Assert.AreEqual("docs/ a.txt", string.Join(" ", root.Descendants("FileItem").Select(i => i.Element("Path").Value)));
            XElement docs = Call("ContentList", "clientid=" + client + "&Path=docs/");
            Assert.AreEqual("docs/", docs.Element("Path").Value);
            // Below the top level the list starts with two extra items named \ and .., both with
            // an empty Path, then the folder sub with its full path docs/sub/.
            Assert.AreEqual(@"\: ..: sub:docs/sub/", string.Join(" ", docs.Descendants("FileItem").Select(i => i.Element("Name").Value + ":" + i.Element("Path").Value)));
            // From docs/sub/ the second item, which was the .. entry in the docs listing, points
            // to the parent docs/.
            Assert.AreEqual("docs/", Call("ContentList", "clientid=" + client + "&Path=docs/sub/").Descendants("FileItem").ElementAt(1).Element("Path").Value);
            // Previous=true moves one level up: docs/sub/ gives docs/.
            Assert.AreEqual("docs/", Call("ContentList", "clientid=" + client + "&Path=docs/sub/&Previous=true").Element("Path").Value);
            // The last segment is dropped even without a trailing slash: docs gives the empty root
            // path.
            Assert.AreEqual("", Call("ContentList", "clientid=" + client + "&Path=docs&Previous=true").Element("Path").Value);
        }

        [TestMethod]
        public void NewFolderMakesTheFolder()
        {
            string name, client = NewUser(out name);
            // Without Path the folder is made in the user's home. With Path it is made inside that
            // folder, so docs must exist first.
            Call("NewFolder", "clientid=" + client + "&FolderName=docs");
            Call("NewFolder", "clientid=" + client + "&Path=docs/&FolderName=sub");
            Assert.IsTrue(Directory.Exists(mData + "files/" + name + "/docs/sub"));
        }

        [TestMethod]
        public void UploadFileSavesFilesButNoExe()
        {
            // The temp file is named after the user, so the stored file name is new each run; the
            // .txt and .exe copies share that base.
            string name, client = NewUser(out name), file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file + ".txt", "hello");
            File.WriteAllText(file + ".exe", "MZ");
            Directory.CreateDirectory(mData + "files/" + name + "/docs");
            var web = new WebClient();
            // Path=docs/ stores the upload inside docs, which has to exist beforehand.
            web.UploadFile(mUrl + "/UploadFile.xml?clientid=" + client + "&Path=docs/", file + ".txt");
            Assert.AreEqual("hello", File.ReadAllText(mData + "files/" + name + "/docs/" + name + ".txt"));
            // UploadFile returns the answer body as bytes, which hold the XML Error for a .exe
            // name.
            AssertError("不能上传EXE文件!", XElement.Load(new MemoryStream(web.UploadFile(mUrl + "/UploadFile.xml?clientid=" + client, file + ".exe"))));
            // The refused file was not stored in the home folder.
            Assert.IsFalse(File.Exists(mData + "files/" + name + "/" + name + ".exe"));
        }

        [TestMethod]
        public void FileDownloadGivesTheBytesButNoConfig()
        {
            string name, client = NewUser(out name);
            Directory.CreateDirectory(mData + "files/" + name + "/docs");
            File.WriteAllBytes(mData + "files/" + name + "/docs/b.bin", new byte[] { 0, 1, 255 });
            // Downloads come back as the raw file bytes, not XML, so this goes through Get and
            // compares the stream's whole content.
            CollectionAssert.AreEqual(new byte[] { 0, 1, 255 }, ((MemoryStream)Get("FileDownload", "clientid=" + client + "&Path=docs/&FileName=b.bin")).ToArray());
            // A name ending in .config is refused with an Error.
            AssertError("本类型文件无法下载!", Call("FileDownload", "clientid=" + client + "&FileName=app.config"));
        }

        [TestMethod]
        public void ContentDeleteDeletesAFileAndAFolder()
        {
            string name, client = NewUser(out name), home = mData + "files/" + name + "/";
            Directory.CreateDirectory(home + "docs/sub");
            File.WriteAllText(home + "docs/a.txt", "a");
            // Type=File deletes Resource inside Path, while Type=Folder deletes a folder by name.
            Call("ContentDelete", "clientid=" + client + "&Path=docs/&Resource=a.txt&Type=File");
            Assert.IsFalse(File.Exists(home + "docs/a.txt"));
            // docs still holds sub, so this also checks that a folder with content is removed.
            Call("ContentDelete", "clientid=" + client + "&Resource=docs&Type=Folder");
            Assert.IsFalse(Directory.Exists(home + "docs"));
        }

        [TestMethod]
        public void RequestsNeedAClientIDAndStayInTheUsersFolder()
        {
            // A missing clientid and an unknown one both get the same Error.
            AssertError("客户端ID无效,请重新登录!", Call("ContentList", ""));
            AssertError("客户端ID无效,请重新登录!", Call("ContentList", "clientid=" + Guid.NewGuid().ToString("N")));
            // A second user whose name is the first one in upper case; the Register answer is not
            // checked.
            string name, client = NewUser(out name), other = name.ToUpper();
            Call("Register", "UserName=" + other + "&UserPWD=pw&Code=" + mCode);
            // ../ in Path would leave the caller's home for the other user's folder, and the
            // request is refused.
            AssertError("路径不正确!", Call("ContentList", "clientid=" + client + "&Path=../" + other + "/"));
        }

        [TestMethod]
        public void UserListIsForAdminsOnly()
        {
            string name, client = NewUser(out name);
            // Single fails unless exactly one UserView matches the new name.
            XElement user = Call("UserList", "clientid=" + mAdmin + "&MatchName=" + name).Descendants("UserView").Single();
            Assert.AreEqual(name, user.Element("UserName").Value);
            // The view carries no UserPWD element.
            Assert.IsNull(user.Element("UserPWD"));
            // Without MatchName every user is listed, including admin.
            Assert.IsTrue(Call("UserList", "clientid=" + mAdmin).Descendants("UserName").Any(n => n.Value == "admin"));
            // A non-admin client ID gets the admin-only Error.
            AssertError("只有管理员可以执行该操作!", Call("UserList", "clientid=" + client));
        }

        [TestMethod]
        public void EnabledUserStopsAndAllowsLogin()
        {
            string name;
            NewUser(out name);
            // Shared query prefix for both EnabledUser calls.
            string user = "clientid=" + mAdmin + "&UserID=" + UserID(name);
            Call("EnabledUser", user + "&Enabled=false");
            // A disabled user's login answers Error, and enabling the user again restores a
            // Result.
            AssertError("该用户已经禁用，请与管理员联系!", Login(name, "pw"));
            Call("EnabledUser", user + "&Enabled=true");
            Assert.AreEqual("Result", Login(name, "pw").Name.LocalName);
        }

        [TestMethod]
        public void DeleteUserRemovesTheUsers()
        {
            string name, client = NewUser(out name), other;
            NewUser(out other);
            // UserID repeats in one query, so a single DeleteUser call takes both users.
            string ids = "UserID=" + UserID(name) + "&UserID=" + UserID(other);
            Call("DeleteUser", "clientid=" + mAdmin + "&" + ids);
            Assert.IsFalse(Call("UserList", "clientid=" + mAdmin).Descendants("UserName").Any(n => n.Value == name || n.Value == other));
            // The deleted user's client ID stops working too.
            AssertError("客户端ID无效,请重新登录!", Call("ContentList", "clientid=" + client));
        }

        [TestMethod]
        public void SetPermissionsCreatesThenUpdatesOneRow()
        {
            string name, id;
            NewUser(out name);
            id = UserID(name);
            // sqlite3 prints one row per line with columns split by |. Rows for this user start
            // with id + |, which is stripped, so with id 5 the row 5|1|0|0 becomes 1|0|0. Joining
            // with spaces means a second row would show up as a longer string and fail the
            // comparison.
            Func<string> rows = () => string.Join(" ", Db.Sqlite(mData + "FileWebManage.db", "select UserID, CanUpload, CanDownload, CanModify from Permissions")
                .Split('\n').Where(row => row.StartsWith(id + "|")).Select(row => row.Substring(id.Length + 1)));
            // Only CanUpload is sent, so CanDownload and CanModify are stored as 0.
            Call("SetPermissions", "clientid=" + mAdmin + "&UserID=" + id + "&Folder=docs/&CanUpload=true");
            Assert.AreEqual("1|0|0", rows());
            // The same user and folder again: all three flags are replaced, with CanUpload
            // dropping to 0 because it is not sent, and no second row is added.
            Call("SetPermissions", "clientid=" + mAdmin + "&UserID=" + id + "&Folder=docs/&CanDownload=true&CanModify=true");
            Assert.AreEqual("0|1|1", rows());
        }
    }
}
