/*
 * Resolves assemblies that the runtime cannot find by serving copies embedded in this executable
 * as deflate-compressed resources. Attach hooks ResolveAssembly to the current AppDomain once. On
 * each request the handler first checks a cache of names that failed before, then any already
 * loaded assembly with the same name and culture, then the resource tables filled in the static
 * constructor. It loads debug symbols as well when a matching symbol entry exists. Names that
 * cannot be served are remembered, so later requests for them return null at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
    static class AssemblyLoader
    {
        /// <summary>
        /// Guards only nullCache, since resolve events can arrive on several threads; the two name
        /// tables are only read after the static constructor fills them.
        /// </summary>
        static object nullCacheLock = new object();
        static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Keys are lowercase simple names, prefixed with the culture name for satellite
        /// assemblies; values are manifest resource names.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        static AssemblyLoader()
        {
            // Keys must be lowercase because ReadFromEmbeddedResources lowercases the requested
            // name before lookup; only two entries have symbol resources.
            assemblyNames.Add("bouncycastle.crypto", "costura.bouncycastle.crypto.dll.compressed");
            assemblyNames.Add("connectionsettingswinforms", "costura.connectionsettingswinforms.dll.compressed");
            symbolNames.Add("connectionsettingswinforms", "costura.connectionsettingswinforms.pdb.compressed");
            assemblyNames.Add("costura", "costura.costura.dll.compressed");
            assemblyNames.Add("dotnetzip", "costura.dotnetzip.dll.compressed");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
            assemblyNames.Add("serilog", "costura.serilog.dll.compressed");
            assemblyNames.Add("serilog.sinks.console", "costura.serilog.sinks.console.dll.compressed");
            assemblyNames.Add("serilog.sinks.file", "costura.serilog.sinks.file.dll.compressed");
            symbolNames.Add("serilog.sinks.file", "costura.serilog.sinks.file.pdb.compressed");
            assemblyNames.Add("serilog.sinks.winforms", "costura.serilog.sinks.winforms.dll.compressed");
            assemblyNames.Add("system.buffers", "costura.system.buffers.dll.compressed");
        }

        /// <summary>
        /// A null culture maps to "", the same as the invariant culture's Name, so a neutral
        /// request matches a neutral loaded assembly.
        /// </summary>
        static string CultureToString(CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }

            return culture.Name;
        }

        /// <summary>
        /// Version and public key token are ignored: the first loaded assembly whose simple name
        /// and culture match case-insensitively is returned.
        /// </summary>
        static Assembly ReadExistingAssembly(AssemblyName name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var assemblyName = assembly.GetName();

                if (String.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    String.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                {
                    return assembly;
                }
            }

            return null;
        }

        static void CopyTo(Stream source, Stream destination)
        {
            // Copies in 81920-byte chunks until Read returns 0.
            var buffer = new byte[81920];
            int read;

            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Compressed resources are inflated completely into a MemoryStream rewound to 0, so the
        /// result stays usable after the resource and deflate streams are disposed; other names
        /// return the raw resource stream.
        /// </summary>
        static Stream LoadStream(string fullName)
        {
            var thisAssembly = Assembly.GetExecutingAssembly();

            if (fullName.EndsWith(".compressed"))
            {
                using (var arrStream = thisAssembly.GetManifestResourceStream(fullName))
                using (var deflateStream = new DeflateStream(arrStream, CompressionMode.Decompress))
                {
                    var memoryStream = new MemoryStream();
                    CopyTo(deflateStream, memoryStream);
                    memoryStream.Position = 0;
                    return memoryStream;
                }
            }
            return thisAssembly.GetManifestResourceStream(fullName);
        }

        static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            if (resourceNames.TryGetValue(name, out string resourceName))
            {
                return LoadStream(resourceName);
            }
            return null;
        }

        /// <summary>
        /// Issues a single Read for stream.Length bytes; for the MemoryStream produced by
        /// LoadStream, that one call fills the whole buffer.
        /// </summary>
        static byte[] ReadStream(Stream stream)
        {
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            return buffer;
        }

        /// <summary>
        /// Example: a request for "Serilog" with neutral culture becomes key "serilog" and loads
        /// costura.serilog.dll.compressed; a culture "de" request for "Foo" would look up "de.foo".
        /// Returns null when no resource is listed.
        /// </summary>
        static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            var name = requestedAssemblyName.Name.ToLowerInvariant();
            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                name = requestedAssemblyName.CultureInfo.Name + "." + name;
            }
            byte[] assemblyData;
            using (var stream = LoadStream(assemblyNames, name))
            {
                if (stream == null)
                {
                    return null;
                }

                assemblyData = ReadStream(stream);
            }
            using (var stream = LoadStream(symbolNames, name))
            {
                if (stream != null)
                {
                    var symbolData = ReadStream(stream);
                    return Assembly.Load(assemblyData, symbolData);
                }
            }
            return Assembly.Load(assemblyData);
        }

        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            lock (nullCacheLock)
            {
                // A name that failed earlier is rejected without parsing it or scanning loaded
                // assemblies again.
                if (nullCache.ContainsKey(e.Name))
                {
                    return null;
                }
            }
            var requestedAssemblyName = new AssemblyName(e.Name);


            var assembly = ReadExistingAssembly(requestedAssemblyName);

            if (assembly != null)
            {
                return assembly;
            }

            assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);

            if (assembly == null)
            {
                lock (nullCacheLock)
                {
                    // The failure is cached before the retargetable fallback, so a repeated
                    // request for this name returns null straight away.
                    nullCache[e.Name] = true;
                }
                if ((requestedAssemblyName.Flags & AssemblyNameFlags.Retargetable) != 0)
                {
                    assembly = Assembly.Load(requestedAssemblyName);
                }
            }

            return assembly;
        }

        /// <summary>
        /// 0 until Attach first runs, then 1.
        /// </summary>
        static int isAttached;

        public static void Attach()
        {
            // Exchange returns the previous value, so only the first call, even among concurrent
            // ones, subscribes the handler.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}
