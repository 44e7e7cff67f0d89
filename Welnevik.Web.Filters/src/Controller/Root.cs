/*
 * Declares the controller bound to the "/" route and decorated with the Test filter.
 */
using System;
using Welnevik.Web.Filters;

namespace Welnevik.Web.Filters.Controller
{
    [Welnevik.Web.Filters.Filters.Test]
    [ControllerAttribute("/")]
    public class Root
    {
        public class Default : Action
        {
            protected override void OnExecute()
            {
                // Adds nothing; the base behaviour runs unchanged.
                base.OnExecute();
            }
        }
    }
}
