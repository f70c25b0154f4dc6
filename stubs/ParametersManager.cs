// Stand-in for the host program's parameter model, written from this project's calls: bricks of
// attributes addressed by paths, and the system device over the two models of a domain.
namespace ParametersManager.Valorizations.Attributes
{
	/// <summary>
	/// One value of the parameter model
	/// </summary>
	public interface IAttribute
	{
		void ChangeFrom(object sender, object value);
		string AsString();
		object AsObject();
	}

	public class ModelAttribute : IAttribute
	{
		private object value;

		public ModelAttribute(object value)
		{
			this.value = value;
		}

		public void ChangeFrom(object sender, object value)
		{
			this.value = value;
		}

		public string AsString()
		{
			return System.Convert.ToString(value);
		}

		public object AsObject()
		{
			return value;
		}
	}
}

namespace ParametersManager.Architecture
{
	using System.Collections.Generic;
	using System.Linq;
	using ParametersManager.Valorizations.Attributes;

	public interface IParametersManagerPort
	{
		string PMId { get; }
		IAttribute GetAttribute(string path);
	}

	/// <summary>
	/// A parameter model. An attribute is made on first use and holds the empty string until set;
	/// a "|PPT#SupportedValues" path holds a list.
	/// </summary>
	public class ParametersManagerBrick : IParametersManagerPort
	{
		private readonly Dictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

		public ParametersManagerBrick(string id)
		{
			PMId = id;
		}

		public string PMId { get; private set; }

		public IParametersManagerPort parameterManagerPort
		{
			get { return this; }
		}

		public object GetElement(string path)
		{
			return GetAttribute(path);
		}

		public IAttribute GetAttribute(string path)
		{
			// A configuration is found by its name anywhere under its model, so only the last of
			// several CFG# levels in a row names it.
			string[] parts = path.Split('|');
			string key = string.Join("|", parts.Where((part, i) => !(part.StartsWith("CFG#") && i + 1 < parts.Length && parts[i + 1].StartsWith("CFG#"))));
			IAttribute attribute;
			if (!attributes.TryGetValue(key, out attribute))
			{
				attribute = new ModelAttribute(key.EndsWith("|PPT#SupportedValues") ? (object)new List<string>() : string.Empty);
				attributes.Add(key, attribute);
			}
			return attribute;
		}
	}
}

namespace ParametersManager.Common
{
	using ArchitectureLayer.Architecture;
	using ParametersManager.Architecture;
	using ParametersManager.Valorizations.Attributes;

	public static class ElementPath
	{
		/// <summary>
		/// "brick id|path inside the brick": null when the kernel has no such brick
		/// </summary>
		public static IAttribute GetAttribute(string path, IKernel kernel)
		{
			int separator = path.IndexOf('|');
			ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(path.Substring(0, separator));
			return brick == null ? null : brick.GetAttribute(path.Substring(separator + 1));
		}
	}
}

namespace DD.SysDev.Architecture
{
	using ParametersManager.Architecture;

	/// <summary>
	/// The system device over a domain's parameter model and its extra data model
	/// </summary>
	public class SystemDeviceBrick
	{
		public IParametersManagerPort parametersManager;

		public SystemDeviceBrick(IParametersManagerPort parametersManager, IParametersManagerPort extraDataParametersManager)
		{
			this.parametersManager = parametersManager;
			ExtraDataParametersManager = extraDataParametersManager;
		}

		public IParametersManagerPort ParametersManager
		{
			get { return parametersManager; }
		}

		public IParametersManagerPort ExtraDataParametersManager { get; private set; }
	}
}
