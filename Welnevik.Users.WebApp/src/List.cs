/*
 * Returns one page of users matching the name and e-mail filters and writes the returned count
 * back into DataPage. Sign-in is required.
 */
using System.Collections.Generic;
using Welnevik.Web.Services;
using Welnevik.Users;
using Welnevik.Core;
using Welnevik.Data;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"List")]
    public class List : ActionBase
    {

        public string MatchName { get; set; }
        public string MatchEMail { get; set; }
        [OutputXml]
        public DataPage DataPage { get; set; }
        [OutputXml]
        public IList<User> Items { get; set; }

        protected override void OnGet()
        {
            int RecordCount = 0;

            // Start is the zero-based offset, so PageSize 20 and PageIndex 2 give Start 40 and
            // Size 20.
            Items = _UserService.List(MatchName, MatchEMail,
                new Region { Start = DataPage.PageSize * DataPage.PageIndex, Size = DataPage.PageSize }, null,
                out RecordCount);
            DataPage.RecordCount = RecordCount;

            base.OnGet();
        }

        protected override bool SigninAccess
        {
            get { return true; }
        }

    }
}
