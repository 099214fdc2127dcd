// Stand-in for SimpleInjector.Integration.Web (only SimpleInjector 3.2.2 core and Web API are
// served): a scope per HttpContext, ended when the request ends, and RegisterPerWebRequest.
using System;
using System.Web;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using SimpleInjector.Integration.Web;

[assembly: PreApplicationStartMethod(typeof(SimpleInjectorHttpModule), nameof(SimpleInjectorHttpModule.RegisterModule))]

namespace SimpleInjector.Integration.Web
{
    /// <summary>One instance per HttpContext; the scope is disposed, with what it holds, at the end of
    /// the request. Outside a request there is no scope (Verify brings its own).</summary>
    public sealed class WebRequestLifestyle : ScopedLifestyle
    {
        private static readonly object ScopeKey = new object();

        internal static readonly WebRequestLifestyle Instance = new WebRequestLifestyle();

        public WebRequestLifestyle() : base("Web Request")
        {
        }

        protected override Func<Scope> CreateCurrentScopeProvider(Container container)
        {
            return () => GetOrCreateScope(HttpContext.Current);
        }

        internal static Scope GetOrCreateScope(HttpContext context)
        {
            if (context == null)
                return null;
            var scope = (Scope)context.Items[ScopeKey];
            if (scope == null)
                context.Items[ScopeKey] = scope = new Scope();
            return scope;
        }

        internal static void CleanUpWebRequest(HttpContext context)
        {
            var scope = context?.Items[ScopeKey] as Scope;
            if (scope != null)
            {
                context.Items.Remove(ScopeKey);
                scope.Dispose();
            }
        }
    }

    public sealed class SimpleInjectorHttpModule : IHttpModule
    {
        /// <summary>Called by ASP.NET before the application starts.</summary>
        public static void RegisterModule()
        {
            DynamicModuleUtility.RegisterModule(typeof(SimpleInjectorHttpModule));
        }

        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) => WebRequestLifestyle.CleanUpWebRequest(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }
    }
}

namespace SimpleInjector
{
    public static class SimpleInjectorWebExtensions
    {
        public static void RegisterPerWebRequest<TService, TImplementation>(this Container container)
            where TService : class
            where TImplementation : class, TService
        {
            container.Register<TService, TImplementation>(WebRequestLifestyle.Instance);
        }
    }
}
