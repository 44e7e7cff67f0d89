using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Welnevik.Service;

namespace Welnevik.Web.Services
{
    /// <summary>
    /// The mapper route (".xml"): classes marked [ActionMapper] answer "/" + mapped name, without regard to case,
    /// with the XML of their [OutputXml] properties.
    /// </summary>
    class MapperRoute : IRoute
    {
        Dictionary<string, ActionBuilder> mActions = new Dictionary<string, ActionBuilder>(StringComparer.OrdinalIgnoreCase);

        public MapperRoute()
        {
            foreach (Type type in MethodAgent.LoadedTypes())
            {
                ActionMapperAttribute mapper = (ActionMapperAttribute)Attribute.GetCustomAttribute(type, typeof(ActionMapperAttribute));
                if (mapper != null)
                    mActions.Add("/" + (mapper.Name ?? type.Name), new MapperBuilder(type));
            }
        }

        public ActionBuilder Find(string path)
        {
            ActionBuilder builder;
            mActions.TryGetValue(path, out builder);
            return builder;
        }
    }

    /// <summary>
    /// Runs a mapped action and answers with the XML of its [OutputXml] properties, or the error; an action that
    /// sets its own Result answers with that.
    /// </summary>
    class MapperBuilder : ActionBuilder
    {
        public MapperBuilder(Type actiontype) : base(actiontype) { }

        public override void Execute(Action presenter)
        {
            base.Execute(presenter);
            if (presenter.Result == null)
                presenter.Result = new XmlResult { Body = writer => PresenterXMLBuilderFactory.GetBuilder(presenter.GetType()).Builder(writer, presenter) };
        }

        public override ActionResult ErrorResult
        {
            get { return new XmlResult(); }
        }
    }

    /// <summary>
    /// Writes Body under the root element Result, or with no Body the request's error in an Error element, and
    /// ends the response.
    /// </summary>
    class XmlResult : ActionResult
    {
        System.Action<XmlWriter> mBody;

        public System.Action<XmlWriter> Body
        {
            get { return mBody; }
            set { mBody = value; }
        }

        public override void Execute()
        {
            HttpResponse response = MVCContext.Current.Http.Response;
            response.Clear();
            response.ContentType = "text/xml";
            using (XmlWriter writer = XmlWriter.Create(response.Output))
            {
                if (Body == null)
                    writer.WriteElementString("Error", MVCContext.Current.AppError.Message);
                else
                {
                    writer.WriteStartElement("Result");
                    Body(writer);
                    writer.WriteEndElement();
                }
            }
            response.End();
        }
    }

    /// <summary>
    /// The handler an app's web.config maps "*.xml" to, so that the session (the captcha's code) is there when the
    /// mapped action runs; it answers only paths that no action has.
    /// </summary>
    public class MapperHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.StatusCode = 404;
        }
    }
}
