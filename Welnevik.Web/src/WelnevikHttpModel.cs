/*
 * HTTP module that drives the framework per request: it creates MVCContext at BeginRequest, closes
 * it at EndRequest, and before the handler runs dispatches requests whose extension has a
 * registered route. Dispatch creates the Action type the route found, restores its view state,
 * binds request parameters onto it, runs it and executes its Result, then copies the builder's
 * listed properties and the elapsed milliseconds into the context. Exceptions are stored in
 * MVCContext.AppError; if the builder has an ErrorResult, that result is executed.
 */
using System;
using System.Web;
using System.IO;
using Welnevik.Service;
using Welnevik.Core;
using Welnevik.Web.Services;
using System.Diagnostics;
using Welnevik.Service.Binders;

namespace Welnevik.Web
{
    public class WelnevikHttpModel : IHttpModule
    {
        public const string VIEWSTATE_TAG = "__WELNEVIK_VIEWSTATE";
        public const string EXECUTETIME_TAG = "EXECUTETIME";
            
        // This is trivial, and just included for completeness
        public void Dispose() { }

        public void Init(HttpApplication context)
        {
            // The context must exist by PreRequestHandlerExecute, since RequestExecute reads
            // MVCContext.Current.
            context.BeginRequest += Init;
            context.EndRequest += End;
            context.PreRequestHandlerExecute += RequestExecute;
        }

        public void RequestExecute(Object source, EventArgs e)
        {
            Action presenter = null;
            ActionBuilder builder = null;
            string virtualpath = null;
            try
            {
                virtualpath = MVCContext.Current.Http.Request.Path;
                IRoute route = ActionFactory.RouteTable[Path.GetExtension(virtualpath)];
                // Requests whose extension has no route are left to ASP.NET's normal handling.
                if (route == null) return;
                // Reset to 0 so the value is present for routed requests even when no action
                // matches the path.
                MVCContext.Current[EXECUTETIME_TAG] = 0;
                // The route is searched with the extension removed, e.g. "/shop/list.aspx" becomes
                // "/shop/list".
                builder = route.Find(virtualpath.Substring(0, virtualpath.LastIndexOf('.')));
                if (builder != null)
                {
                    Stopwatch timer = new Stopwatch();
                    timer.Reset();
                    timer.Start();
                    try
                    {
                        presenter = (Action)Activator.CreateInstance(builder.ActionType);
                        MVCContext.Current.ViewData = presenter;
                        // View state is restored before binding, so values bound from the request
                        // parameters are applied after it.
                        ViewStateHandler.__LoadState(presenter, HttpContext.Current.Request[VIEWSTATE_TAG]);
                        BinderAdapter.Fill(presenter, HttpContext.Current.Request.Params, null, presenter.IsPostBack);
                        // The HTTP method, such as "GET" or "POST", must match an ActionType
                        // member name exactly; otherwise Enum.Parse throws and the error path
                        // runs.
                        presenter.ActionType = (ActionType)Enum.Parse(typeof(ActionType), HttpContext.Current.Request.RequestType);
                        builder.Execute(presenter);
                        if (presenter.Result != null)
                            presenter.Result.Execute();
                        presenter.IsPostBack = true;
                    }
                    // Redirect and Response.End end the request this way; that is no error.
                    catch (System.Threading.ThreadAbortException) { throw; }
                    catch (Exception ex)
                    {
                        MVCContext.Current.AppError = ex;
                        // Without an ErrorResult the exception is rethrown, and the outer catch
                        // then only records it.
                        if(builder.ErrorResult != null) builder.ErrorResult.Execute();
                        else throw ex;
                    }
                    finally
                    {
                        // Runs on success and failure alike, so the context always gets the
                        // builder's listed property values and the time taken.
                        foreach (PropertyHandler p in builder.Properties)
                        {
                            MVCContext.Current[p.Property.Name] = p.Get(presenter);
                        }
                        timer.Stop();
                        MVCContext.Current[EXECUTETIME_TAG] = timer.Elapsed.TotalMilliseconds;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                // Errors from routing, or rethrown by the action, are recorded but not rethrown,
                // so the request carries on to its handler.
                MVCContext.Current.AppError = ex;
            } 
        }
        
        public void Init(Object source, EventArgs e)
        {
            MVCContext.Create();
        }

        public void End(Object source, EventArgs e)
        {
            MVCContext.Close();
        }
    }
}
