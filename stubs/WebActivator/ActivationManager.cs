// Stand-in for WebActivator (not served). ASP.NET calls ActivationManager.Run before the application
// starts (PreApplicationStartMethod below); Run registers a module, and the module's first Init,
// which comes after Application_Start, runs every method named by a PostApplicationStartMethod
// attribute of the application's assemblies, lowest Order first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;

[assembly: PreApplicationStartMethod(typeof(WebActivator.ActivationManager), nameof(WebActivator.ActivationManager.Run))]

namespace WebActivator
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PostApplicationStartMethodAttribute : Attribute
    {
        public PostApplicationStartMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; }

        public string MethodName { get; }

        /// <summary>Methods run in ascending Order; equal orders keep no fixed sequence.</summary>
        public int Order { get; set; }

        /// <summary>Calls the named static method, which takes no arguments.</summary>
        public void InvokeMethod()
        {
            var method = Type.GetMethod(MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                throw new MissingMethodException(Type.FullName, MethodName);
            method.Invoke(null, null);
        }
    }

    public static class ActivationManager
    {
        private static readonly object Gate = new object();
        private static bool postStartDone;

        public static void Run()
        {
            DynamicModuleUtility.RegisterModule(typeof(StartMethodCallingModule));
        }

        /// <summary>Runs the post-start methods of the given assemblies (by default those ASP.NET
        /// compiles against, or those loaded when not hosted), the first time only.</summary>
        public static void RunPostStartMethods(IEnumerable<Assembly> assemblies = null)
        {
            lock (Gate)
            {
                if (postStartDone)
                    return;
                postStartDone = true;
                assemblies = assemblies ?? (HostingEnvironment.IsHosted
                    ? BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                    : AppDomain.CurrentDomain.GetAssemblies());
                var attributes = assemblies
                    .SelectMany(a => a.GetCustomAttributes(typeof(PostApplicationStartMethodAttribute), false).Cast<PostApplicationStartMethodAttribute>())
                    .OrderBy(a => a.Order)
                    .ToList();
                foreach (var attribute in attributes)
                    attribute.InvokeMethod();
            }
        }
    }

    public sealed class StartMethodCallingModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            ActivationManager.RunPostStartMethods();
        }

        public void Dispose()
        {
        }
    }
}
