/*
 * Reads resources embedded in one assembly, addressing each by a manifest name built from the
 * assembly's simple name, an optional dotted path and the file name. Text reads and existence
 * checks build that name the same way, and name listing strips the same prefix back off. GetStream
 * takes a full manifest name as given, and FormatResourceName turns a relative file path into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace OBROVIK.Utility.Resources
{
	public class EmbeddedResourceManager
	{
		private Assembly _assembly;

		public EmbeddedResourceManager(Assembly assembly)
		{
			this._assembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
		}

		public string ReadAllText(string fileName)
		{
			return ReadAllText(fileName, string.Empty);
		}

		public string ReadAllText(string fileName, string path)
		{
			if (string.IsNullOrWhiteSpace(fileName))
			{
				throw new ArgumentNullException(nameof(fileName));
			}

			// For assembly App, path Lang.Ui and file a.txt the lookup name is App.Lang.Ui.a.txt;
			// a blank or whitespace path gives App.a.txt. Disposing the reader also closes the
			// resource stream.
			Stream resourceStream = !string.IsNullOrWhiteSpace(path)
				? _assembly.GetManifestResourceStream($"{_assembly.GetName().Name}.{path}.{fileName}")
				: _assembly.GetManifestResourceStream(_assembly.GetName().Name + "." + fileName);
			if (resourceStream == null)
			{
				throw new ArgumentException($"Resource {fileName} is not found in {_assembly}");
			}

			using (StreamReader reader = new StreamReader(resourceStream))
			{
				return reader.ReadToEnd();
			}
		}

		public bool IsFileExists(string fileName)
		{
			return IsFileExists(fileName, string.Empty);
		}

		public bool IsFileExists(string fileName, string path)
		{
			if (string.IsNullOrWhiteSpace(fileName))
			{
				throw new ArgumentNullException(nameof(fileName));
			}

			Stream resourceStream = string.IsNullOrWhiteSpace(path)
				? _assembly.GetManifestResourceStream(_assembly.GetName().Name + "." + fileName)
				: _assembly.GetManifestResourceStream($"{_assembly.GetName().Name}.{path}.{fileName}");

			return resourceStream != null;
		}

		public IEnumerable<string> GetFileNames()
		{
			return GetFileNames(string.Empty);
		}

		public IEnumerable<string> GetFileNames(string path)
		{
			if (!string.IsNullOrWhiteSpace(path))
			{
				// Keeps only names that start with the prefix plus a trailing dot, then removes
				// that prefix, so App.Lang.a.txt yields a.txt.
				return _assembly.GetManifestResourceNames()
					.Where(q => q.StartsWith($"{_assembly.GetName().Name}.{path}."))
					.Select(q => q.Replace($"{_assembly.GetName().Name}.{path}.", string.Empty));
			}

			return _assembly.GetManifestResourceNames()
				.Select(q => q.Replace($"{_assembly.GetName().Name}.", string.Empty));
		}

		public Stream GetStream(string resourceName)
		{
			if (string.IsNullOrWhiteSpace(resourceName))
			{
				throw new ArgumentNullException(nameof(resourceName));
			}

			return _assembly.GetManifestResourceStream(resourceName);
		}

		public string FormatResourceName(string resourceName)
		{
			if (string.IsNullOrEmpty(resourceName))
			{
				return resourceName;
			}

			// Slashes become dots and spaces become underscores, so lang/my file.txt on assembly
			// App becomes App.lang.my_file.txt; null or empty input is returned unchanged.
			if (resourceName.Contains('\\') || resourceName.Contains('/'))
			{
				resourceName = resourceName.Replace('\\', '.').Replace('/', '.');
			}

			if (resourceName.Contains(' '))
			{
				resourceName = resourceName.Replace(' ', '_');
			}

			return _assembly.GetName().Name + "." + resourceName;
		}
	}
}
