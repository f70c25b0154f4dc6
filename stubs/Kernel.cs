// Stand-in for the host program's kernel, written from this project's calls: the domain, the
// user level, the registered bricks, the data folder and its files.
namespace ArchitectureLayer.Architecture
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using DD.SysDev.Architecture;
	using DD.FM.Architecture;
	using ParametersManager.Architecture;

	/// <summary>
	/// User levels of the host
	/// </summary>
	public enum UserLevel
	{
		Standard,
		Observer
	}

	/// <summary>
	/// Kernel as the plug-ins see it
	/// </summary>
	public interface IKernel
	{
		string DomainId { get; }
		UserLevel UserLevel { get; }
		ElementsProvider ElementsProvider { get; }
		FilesManager FilesManager { get; }
		string GetFullAbsoluteDataPath(string module, string relativePath);
	}

	/// <summary>
	/// Kernel of one domain, with the bricks the host registers when it opens a device
	/// </summary>
	public class Kernel : IKernel
	{
		private readonly string dataFolder;

		public Kernel(string domainId, string dataFolder)
		{
			DomainId = domainId;
			this.dataFolder = dataFolder;
			ElementsProvider = new ElementsProvider();
			FilesManager = new FilesManager();
			ParametersManagerBrick parameterModel = new ParametersManagerBrick(domainId + "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel");
			ParametersManagerBrick extraDataModel = new ParametersManagerBrick(domainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel");
			ElementsProvider.Register(parameterModel.PMId, parameterModel);
			ElementsProvider.Register(extraDataModel.PMId, extraDataModel);
			ElementsProvider.Register(domainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice", new SystemDeviceBrick(parameterModel, extraDataModel));
			ElementsProvider.Register(domainId + "#FunctionModule#FunctionModule.DD.UserFunctions", new FunctionsManagerBrick());
		}

		public string DomainId { get; private set; }
		public UserLevel UserLevel { get; set; }
		public ElementsProvider ElementsProvider { get; private set; }
		public FilesManager FilesManager { get; private set; }

		/// <summary>
		/// The data folder joined with a relative path written with '\'
		/// </summary>
		public string GetFullAbsoluteDataPath(string module, string relativePath)
		{
			return Path.Combine(dataFolder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
		}
	}

	/// <summary>
	/// Bricks registered by id
	/// </summary>
	public class ElementsProvider
	{
		private readonly Dictionary<string, object> elements = new Dictionary<string, object>();

		public void Register(string id, object element)
		{
			elements[id] = element;
		}

		public T GetElement<T>(string id) where T : class
		{
			object element;
			elements.TryGetValue(id, out element);
			return element as T;
		}

		public IEnumerable<T> GetElements<T>()
		{
			return elements.Values.OfType<T>().ToList();
		}
	}

	/// <summary>
	/// Files of the data folder; a zipped folder hands out temporary copies
	/// </summary>
	public class FilesManager
	{
		public bool DataFolderZipped { get; set; }

		public string[] ExtractFileToIsoLatedStorage(string path)
		{
			string copy = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.Copy(path, copy);
			return new string[] { copy, copy };
		}

		public void DeleteIsolatedStorageFile(string path)
		{
			File.Delete(path);
		}
	}
}

namespace KernelInterfaces.Architecture
{
	/// <summary>
	/// Answers of the host's modal dialog boxes
	/// </summary>
	public enum ModalResultType
	{
		No,
		Yes
	}
}
