// Stand-in for the workflow host's editor-extension SDK: what the workflow editor hands to the
// plug-in's parameter editors, and the host data (CommonProvider) it holds for them.
using System;
using System.Collections.Generic;
using System.Linq;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;

namespace Thermo.Discoverer.Infrastructure.Composite
{
    /// <summary>
    /// Registers a class with a host part (such as "WorkflowEditor") under an identifier.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationExtensionAttribute : Attribute
    {
        public ApplicationExtensionAttribute(string hostName, string id, Type extensionType)
        {
            Id = id;
        }

        public string Id { get; }
    }
}

namespace Thermo.Discoverer.Infrastructure.Interface.Services
{
    public interface IApplicationController
    {
    }

    public interface ICommonProvider
    {
        ServerDomainObjectCollectionHolder ServerDomainObjectCollectionHolder { get; }
    }

    /// <summary>
    /// The host's shared data collections, looked up by name (such as "Byonic/GlycanDatabases").
    /// </summary>
    public class ServerDomainObjectCollectionHolder
    {
        private readonly Dictionary<string, object> _collections = new Dictionary<string, object>();

        public IEnumerable<T> GetData<T>(string key)
        {
            return _collections.TryGetValue(key, out var data) ? (IEnumerable<T>)data : Enumerable.Empty<T>();
        }

        public void SetData<T>(string key, IEnumerable<T> data)
        {
            _collections[key] = data.ToList();
        }
    }

    public class CommonProvider : ICommonProvider
    {
        public ServerDomainObjectCollectionHolder ServerDomainObjectCollectionHolder { get; } = new ServerDomainObjectCollectionHolder();
    }
}

namespace Thermo.Discoverer.Infrastructure.Interface.UI
{
    public interface IParameterEditorExtension
    {
        object GetEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider);
    }
}
