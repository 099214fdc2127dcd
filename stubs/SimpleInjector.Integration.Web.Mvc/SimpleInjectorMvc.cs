// Stand-in for SimpleInjector.Integration.Web.Mvc (only SimpleInjector 3.2.2 core and Web API are
// served): the MVC dependency resolver, controller registration and an attribute filter provider
// that runs the container's initializers on the filter attributes MVC creates.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using SimpleInjector.Diagnostics;

namespace SimpleInjector.Integration.Web.Mvc
{
    public class SimpleInjectorDependencyResolver : IDependencyResolver
    {
        public SimpleInjectorDependencyResolver(Container container)
        {
            Container = container;
        }

        public Container Container { get; }

        /// <summary>Null for a type the container doesn't know, so MVC falls back to its own.</summary>
        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)Container).GetService(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            var all = ((IServiceProvider)Container).GetService(typeof(IEnumerable<>).MakeGenericType(serviceType));
            return all == null ? Enumerable.Empty<object>() : ((IEnumerable<object>)all).ToList();
        }
    }

    public class SimpleInjectorFilterAttributeFilterProvider : FilterAttributeFilterProvider
    {
        private readonly Container container;
        private readonly ConcurrentDictionary<Type, Registration> registrations = new ConcurrentDictionary<Type, Registration>();

        public SimpleInjectorFilterAttributeFilterProvider(Container container) : base(false)
        {
            this.container = container;
        }

        public override IEnumerable<Filter> GetFilters(ControllerContext controllerContext, ActionDescriptor actionDescriptor)
        {
            var filters = base.GetFilters(controllerContext, actionDescriptor).ToArray();
            foreach (var filter in filters)
            {
                var registration = registrations.GetOrAdd(filter.Instance.GetType(), type => Lifestyle.Transient.CreateRegistration(type, container));
                registration.InitializeInstance(filter.Instance);
            }
            return filters;
        }
    }
}

namespace SimpleInjector
{
    using SimpleInjector.Integration.Web.Mvc;

    public static class SimpleInjectorMvcExtensions
    {
        /// <summary>Registers, as transient, every concrete controller of the given assemblies (public
        /// or not, named ...Controller as MVC asks).</summary>
        public static void RegisterMvcControllers(this Container container, params Assembly[] assemblies)
        {
            var controllers = assemblies
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition
                            && t.Name.EndsWith("Controller", StringComparison.OrdinalIgnoreCase));
            foreach (var type in controllers)
            {
                var registration = Lifestyle.Transient.CreateRegistration(type, container);
                // MVC itself disposes the controllers it asked for.
                registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "MVC disposes the controller when the request ends.");
                container.AddRegistration(type, registration);
            }
        }

        /// <summary>Puts in place of MVC's attribute filter provider one that runs the container's
        /// initializers (RegisterInitializer) on each filter attribute.</summary>
        public static void RegisterMvcAttributeFilterProvider(this Container container)
        {
            var providers = FilterProviders.Providers.OfType<FilterAttributeFilterProvider>().ToList();
            foreach (var provider in providers)
                FilterProviders.Providers.Remove(provider);
            FilterProviders.Providers.Add(new SimpleInjectorFilterAttributeFilterProvider(container));
        }
    }
}
