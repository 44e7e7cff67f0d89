using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using Welnevik.Core;
using Welnevik.Service;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;

namespace Welnevik.Web
{
    /// <summary>
    /// The service route: "/" + the full name of a [Service] class + "/" + its method, without regard to
    /// case, e.g. "/Component.Users.UserService/Login.service" runs UserService.Login through the intercepts.
    /// </summary>
    class ServiceRoute : IRoute
    {
        Dictionary<string, Type> mServices = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public ServiceRoute()
        {
            foreach (Type type in MethodAgent.LoadedTypes())
            {
                if (Attribute.IsDefined(type, typeof(ServiceAttribute)))
                    mServices.Add(type.FullName, type);
            }
        }

        public ActionBuilder Find(string path)
        {
            int k = path.LastIndexOf('/');
            Type service;
            if (k < 1 || !mServices.TryGetValue(path.Substring(1, k - 1), out service)) return null;
            MethodInfo method = service.GetMethod(path.Substring(k + 1), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return method == null ? null : new ServiceBuilder(service, method);
        }
    }

    /// <summary>
    /// Binds the method's parameters from the request, calls it through MethodAgent and answers with the
    /// BusinessResultXMLBuilder XML under a Result element, or an Error element with the exception's message
    /// (XmlResult of the mapper route).
    /// </summary>
    class ServiceBuilder : ActionBuilder
    {
        Type mService;
        MethodInfo mMethod;

        public ServiceBuilder(Type service, MethodInfo method) : base(typeof(ServiceAction))
        {
            mService = service;
            mMethod = method;
        }

        public override void Execute(Action presenter)
        {
            ParameterInfo[] infos = mMethod.GetParameters();
            object[] args = new object[infos.Length];
            NameValueCollection data = MVCContext.Current.Http.Request.Params;
            for (int i = 0; i < infos.Length; i++)
            {
                Type type = infos[i].ParameterType.IsByRef ? infos[i].ParameterType.GetElementType() : infos[i].ParameterType;
                bool succeed;
                args[i] = BinderAdapter.Parse(type, (BindAttribute)Attribute.GetCustomAttribute(infos[i], typeof(BindAttribute)), data, infos[i].Name, null, out succeed);
            }
            MethodContext context = MethodAgent.Invoke(Activator.CreateInstance(mService), mMethod, args);
            BusinessResult result = new BusinessResult { ResultData = context.Result, Properties = context.OutputProperties };
            presenter.Result = new XmlResult { Body = writer => BusinessResultXMLBuilder.Builder(writer, result) };
        }

        public override ActionResult ErrorResult
        {
            get { return new XmlResult(); }
        }
    }

    /// <summary>
    /// The action the module creates for a service call; the call itself runs in ServiceBuilder.
    /// </summary>
    class ServiceAction : Action
    {
    }
}
