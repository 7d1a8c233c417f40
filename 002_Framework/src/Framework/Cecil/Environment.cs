using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Framework.Cecil
{
    /// <summary>
    /// Holds the script modules. A module is loaded into the .NET runtime as an assembly, and its
    /// types are reached by reflection through ColdType.
    /// </summary>
    public class Environment
    {
        private readonly ILogger _logger;
        private readonly List<Assembly> _modules = new List<Assembly>();
        private readonly Dictionary<Type, IType> _types = new Dictionary<Type, IType>();

        public Environment(ILogger logger)
        {
            _logger = logger;
        }

        public void LoadModule(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            var module = Assembly.Load(bytes.ToArray());
            _modules.Add(module);
            _logger.Log("[Cecil] module loaded: " + module.FullName);
        }

        /// <summary>
        /// Looks in the loaded modules first, then in the host; null when the type is nowhere.
        /// </summary>
        public IType GetType(string name)
        {
            foreach (var module in _modules)
            {
                Type module_type = module.GetType(name);
                if (module_type != null)
                {
                    return GetType(module_type);
                }
            }
            Type system_type = Type.GetType(name);
            return system_type != null ? GetType(system_type) : null;
        }

        /// <summary>
        /// One ColdType per host type.
        /// </summary>
        public IType GetType(Type type)
        {
            IType cold_type;
            if (!_types.TryGetValue(type, out cold_type))
            {
                cold_type = new ColdType(this, type);
                _types.Add(type, cold_type);
            }
            return cold_type;
        }
    }
}
