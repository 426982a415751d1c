using System;
using System.IO;
using System.Reflection;

namespace MBOXConverterWizard.Properties
{
}

namespace EmbeddedResources
{
    /// <summary>The standard CRC-32 of the ZIP format (reflected polynomial 0xEDB88320).</summary>
    internal static class Crc32
    {
        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    /// <summary>
    /// The program's hidden strings. They stay hidden in this build: every lookup gives an empty
    /// string.
    /// </summary>
    internal static class StringLookup
    {
        public static string Get(int id)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reads the program's hidden resources. They stay hidden in this build: the stream's bytes are
    /// returned as they are and the key is not used.
    /// </summary>
    internal static class ByteStreamHelper
    {
        public static byte[] ReadBytes(long key, Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }

    /// <summary>
    /// Hooks resource and assembly resolution for the current app domain the first time the type is
    /// used. Calling the empty Initialize is enough to run the static constructor.
    /// </summary>
    internal class EmbeddedAssemblyLoader
    {
        private static readonly Assembly resourceAssembly;

        static EmbeddedAssemblyLoader()
        {
            // The handlers are registered before resourceAssembly is loaded, so the Assembly.Load
            // below can itself be served by OnAssemblyResolve.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string resourceName = GetResourceName(executingAssembly);
			resourceAssembly = Assembly.Load(resourceName);
		}

        internal static void Initialize()
        {
        }

        /// <summary>
        /// Serves only names that start with the executing assembly's simple name plus '&amp;'. The
        /// bytes come from the manifest resource of that name, read through
        /// ByteStreamHelper.ReadBytes, and are loaded as an assembly. Any other name returns null,
        /// which leaves the request to other handlers.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(executingAssembly);
            if (args.Name.StartsWith(resourceName))
            {
                System.IO.Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName);
				byte[] raw = ByteStreamHelper.ReadBytes(97L, resourceStream);
                return Assembly.Load(raw);
            }
            return null;
        }

        /// <summary>
        /// Keeps the simple name before the first comma of the full name and appends '&amp;'; e.g.
        /// "App, Culture=neutral" gives "App&amp;".
        /// </summary>
        private static string GetResourceName(Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0) name = name.Substring(0, commaIndex);
            return name + '&';
        }

        /// <summary>
        /// Answers with resourceAssembly only when it lists a manifest resource whose name exactly
        /// equals the request. Otherwise, including when resourceAssembly is null, the result is
        /// null.
        /// </summary>
        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (resourceAssembly != null)
            {
				foreach (string manifestName in resourceAssembly.GetManifestResourceNames())
				{
					if (manifestName == args.Name) return resourceAssembly;
				}
				return null;
            }
            return resourceAssembly;
        }
    }
}
