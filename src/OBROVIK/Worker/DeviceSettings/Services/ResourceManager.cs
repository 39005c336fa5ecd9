/*
 * Finds configuration files relative to the folder of the assembly containing ResourceManager,
 * under its Conf and def/common subfolders, and loads them. Every method logs and returns null
 * when the file is missing or an exception is thrown, so callers have to check for null. The two
 * model-group XML files are parsed right away. The constraints JSON and the property map are
 * wrapped in thread-safe Lazy objects and read on first access to Value. For those two only the
 * existence check happens here, so a later read or parse failure is raised from Value and is not
 * logged by this class.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace OBROVIK.Worker.DeviceSettings.Services
{
  public class ResourceManager : IResourceManager
  {
    private readonly static Lazy<ILogger<ResourceManager>> lazyLog = IoC.Instance().GetLazy<ILogger<ResourceManager>>();

    /// <summary>
    /// The logger is static and lazy, shared by all the static methods.
    /// </summary>
    private static ILogger<ResourceManager> log => lazyLog.Value;

    public static XDocument GetModelGroupsXml()
    {
      try
      {
        var assemblyLocation = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);
        // For an assembly at /app/Worker.dll this resolves to /app/Conf/model-groups.xml.
        var location = Path.Combine(assemblyLocation.Directory.FullName, "Conf", "model-groups.xml");

        if (!File.Exists(location))
        {
          log.LogError("GetModelGroupsXml(): Can't load model-groups.xml from {0}", location);
          return null;
        }

        return XDocument.Load(location);
      }
      catch (Exception ex)
      {
        log.LogError("GetModelGroupsXml(): Exception caught: ", ex);
      }

      return null;
    }

    public static XDocument GetModelGroup()
    {
      try
      {
        var assemblyLocation = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);
        // This path uses def/common instead of Conf, giving /app/def/common/ModelGroup.xml for the
        // assembly above.
        var location = Path.Combine(assemblyLocation.Directory.FullName, "def", "common", "ModelGroup.xml");
        if (!File.Exists(location))
        {
          log.LogError("GetModelGroup(): Can't load {0}", location);
          return null;
        }

        return XDocument.Load(location);
      }
      catch (Exception ex)
      {
        log.LogError("GetModelGroup(): Exception caught: ", ex);
      }

      return null;
    }

    public static Lazy<string> GetConstrains()
    {
      try
      {
        var assemblyLocation = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);
        var filePath = Path.Combine(assemblyLocation.Directory.FullName, "Conf", "Constraints.json");
        if (!File.Exists(filePath))
        {
          log.LogError("GetConstrains(): Can't load {0}", filePath);
          return null;
        }

        // ExecutionAndPublication means that when several threads race on Value, the file is read
        // by only one of them, and everyone gets that single string.
        return new Lazy<string>(() => File.ReadAllText(filePath), LazyThreadSafetyMode.ExecutionAndPublication);
      }
      catch (Exception ex)
      {
        log.LogError("GetConstrains(): Exception caught: ", ex);
      }

      return null;
    }

    public static Lazy<XDocument> GetPropertyMapXml()
    {
      try
      {
        var assemblyLocation = new FileInfo(typeof(ResourceManager).GetTypeInfo().Assembly.Location);
        var fullPath = Path.Combine(assemblyLocation.Directory.FullName, "Conf", "device-settings-property-map.xml");
        if (!File.Exists(fullPath))
        {
          log.LogError("GetPropertyMapXml(): Can't load {0}", fullPath);
          return null;
        }

        // The XML is not parsed until the first Value access, so a malformed file raises its
        // exception there and not inside this try block.
        return new Lazy<XDocument>(() => XDocument.Load(fullPath), LazyThreadSafetyMode.ExecutionAndPublication);
      }
      catch (Exception ex)
      {
        log.LogError("GetPropertyMapXml(): Exception caught: ", ex);
      }

      return null;
    }
  }
}
