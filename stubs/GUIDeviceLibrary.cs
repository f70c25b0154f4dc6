// Stand-in for the host program's device GUI library, written from this project's calls: the
// topology panel base with its action buttons and model links, and the compare view base.
namespace GUIDeviceLibrary.TopologyPanel
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ArchitectureLayer.Architecture;
	using DD.SysDev.Architecture;
	using GUILibraryInterfaces.Common;
	using ParametersManager.Common;

	public delegate void TopologyDataChangedDelegate(bool topologyCanBeApplied);

	public class TopologyControl
	{
		public enum TopologyEditionMode
		{
			NewTopology,
			TopologyModification
		}
	}

	/// <summary>
	/// Base of the topology panels. OK and Cancel call the panel, then close its window.
	/// </summary>
	public class TopologyPanel : PSUserControl
	{
		protected IKernel kernel;
		protected SystemDeviceBrick systemDevice;
		protected TopologyControl.TopologyEditionMode currentTopologyMode;
		protected Linker Linker;
		protected Panel panelTopologyActions = new Panel();
		protected PSButton psButtonOK = new PSButton();
		protected PSButton psButtonCancel = new PSButton();
		protected PSButton psButtonHelp = new PSButton();

		public TopologyPanel()
		{
			panelTopologyActions.Controls.AddRange(new Control[] { psButtonOK, psButtonCancel, psButtonHelp });
			Controls.Add(panelTopologyActions);
			psButtonOK.Click += delegate { ClickingButtonOK(); CloseWindow(); };
			psButtonCancel.Click += delegate { ClickingButtonCancel(); CloseWindow(); };
		}

		public virtual event TopologyDataChangedDelegate TopologyDataChanged;

		/// <summary>
		/// What the host hands in before BuildLayout
		/// </summary>
		public void Initialize(IKernel kernel, TopologyControl.TopologyEditionMode mode)
		{
			this.kernel = kernel;
			currentTopologyMode = mode;
			systemDevice = kernel.ElementsProvider.GetElement<SystemDeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
			Linker = new Linker(this, kernel);
		}

		public virtual void BuildLayout(string context)
		{
		}

		public virtual void Unload()
		{
		}

		public virtual void DestroyLayout()
		{
		}

		public virtual void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
		}

		protected virtual void ClickingButtonOK()
		{
		}

		protected virtual void ClickingButtonCancel()
		{
		}

		protected void ShowHelp(string topic)
		{
			Console.WriteLine("Help: " + topic);
		}

		private void CloseWindow()
		{
			Form form = FindForm();
			if (form != null)
			{
				form.Close();
			}
		}
	}

	/// <summary>
	/// Links a panel's control properties to model paths
	/// </summary>
	public class Linker
	{
		private readonly TopologyPanel panel;
		private readonly IKernel kernel;
		private readonly Dictionary<object, string> links = new Dictionary<object, string>();

		public Linker(TopologyPanel panel, IKernel kernel)
		{
			this.panel = panel;
			this.kernel = kernel;
		}

		public void RegisterLink(object objectId, string path)
		{
			links[objectId] = path;
			panel.NotificationLinkedDataHasChanged(objectId, ElementPath.GetAttribute(path, kernel).AsObject());
		}

		public void ChangeModelData(object objectId, object newValue)
		{
			ElementPath.GetAttribute(links[objectId], kernel).ChangeFrom(panel, newValue);
		}

		public void UnRegisterLink(object objectId)
		{
			links.Remove(objectId);
		}
	}
}

namespace GUIDeviceLibrary.Compare
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ArchitectureLayer.Architecture;
	using ParametersManager.Architecture;

	/// <summary>
	/// Base of the compare views: keeps the data source, displayed data and filter it is given
	/// </summary>
	public class CompareResult : UserControl
	{
		protected IKernel kernel;

		public IParametersManagerPort DataSourcePM { get; private set; }
		public string DataSourceName { get; private set; }
		public string DisplayedData { get; private set; }
		public Dictionary<string, string> FilterData { get; private set; }

		/// <summary>
		/// What the host hands in before BuildLayout
		/// </summary>
		public void Initialize(IKernel kernel)
		{
			this.kernel = kernel;
		}

		public virtual void BuildLayout(string context)
		{
		}

		public void SetDataSourcePM(IParametersManagerPort parametersManagerPort, string name)
		{
			DataSourcePM = parametersManagerPort;
			DataSourceName = name;
		}

		public void SelectDisplayedData(string displayedData)
		{
			DisplayedData = displayedData;
		}

		public void SetFilterData(Dictionary<string, string> filterData)
		{
			FilterData = filterData;
		}
	}
}
