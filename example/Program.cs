// The start of the topology panel: plays the host's part and no more. It makes the stand-in
// kernel, puts into the model what the host would hold, opens the panel in a window and, when the
// window closes, prints the values the panel wrote.
namespace TopologyPanelExample
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ArchitectureLayer.Architecture;
	using GUIDeviceLibrary.TopologyPanel;
	using ParametersManager.Architecture;
	using TopologyPanelPlugIn = ATV31TopologyPanel.ATV31TopologyPanel;

	public static class Program
	{
		public const string ParameterModel = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
		public const string ExtraDataModel = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

		/// <summary>
		/// xvfb-run -a mono TopologyPanelExample.exe [--modify DriveAtv31|DriveAtv312] [--observer]
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Kernel kernel = CreateHost(args);
			TopologyPanelPlugIn panel = OpenPanel(kernel, args);
			Form form = new Form { Text = "ATV31 topology", ClientSize = panel.Size };
			form.Controls.Add(panel);
			Application.Run(form);
			panel.Unload();
			panel.DestroyLayout();
			ParametersManagerBrick model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ParameterModel);
			foreach (string drive in new string[] { "DriveAtv31", "DriveAtv312" })
			{
				foreach (string attribute in new string[] { "Version", "Reference", "Reference_52IE55", "Reference_51IE54", "Voltage", "Power" })
				{
					Print(model, "MDL#Topology|CFG#System_Temp|CFG#" + drive + "_Temp|PRM#" + drive + "_Identification|ATB#" + drive + "_" + attribute);
				}
			}
			Print(model, "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|CFG#Atv312OB_Temp|PRM#Atv312OB_Identification|ATB#Atv312OB_Name");
			ParametersManagerBrick extraData = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ExtraDataModel);
			Print(extraData, "MDL#Environment|CFG#FirmwareVersionTobeDisplay|PRM#Firmware_Version_Tobe_Display|ATB#value");
			Print(extraData, "MDL#Environment|CFG#ApplicativeStates|PRM#Topology_OK_Button_State|ATB#value");
		}

		/// <summary>
		/// The kernel of domain "ATV31" with what the host holds before the panel opens: the option
		/// boards and, with --modify, a stored topology of that drive
		/// </summary>
		public static Kernel CreateHost(params string[] args)
		{
			Kernel kernel = new Kernel("ATV31", AppDomain.CurrentDomain.BaseDirectory);
			if (Array.IndexOf(args, "--observer") >= 0)
			{
				kernel.UserLevel = UserLevel.Observer;
			}
			ParametersManagerBrick model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ParameterModel);
			model.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_OptionBoard|PPT#SupportedValues")
				.ChangeFrom(null, new List<string> { "empty", "CANopen", "Profibus DP", "DeviceNet" });
			int modify = Array.IndexOf(args, "--modify");
			if (modify >= 0)
			{
				bool atv31 = args[modify + 1] == "DriveAtv31";
				// The host's current topology: an ATV31 names its device module, any other drive "{}"
				model.GetAttribute("MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad").ChangeFrom(null, atv31 ? "ATV31#DEV#DriveAtv31#DeviceModule" : "{}");
				if (atv31)
				{
					model.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Version").ChangeFrom(null, "V1.3IE21");
					model.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Reference").ChangeFrom(null, "S31-150N4");
				}
				else
				{
					model.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Version").ChangeFrom(null, "V5.2IE55");
					model.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Reference_52IE55").ChangeFrom(null, "S312-150N4");
					model.GetAttribute("MDL#Topology|CFG#System_Current|CFG#DriveAtv312_Current|CFG#Atv312OB_Current|PRM#Atv312OB_Identification|ATB#Atv312OB_Name").ChangeFrom(null, "Profibus DP");
				}
			}
			return kernel;
		}

		/// <summary>
		/// The panel as the host opens it: kernel and mode handed in, help topic set, layout built
		/// </summary>
		public static TopologyPanelPlugIn OpenPanel(Kernel kernel, params string[] args)
		{
			TopologyPanelPlugIn panel = new TopologyPanelPlugIn();
			panel.Initialize(kernel, Array.IndexOf(args, "--modify") >= 0 ? TopologyControl.TopologyEditionMode.TopologyModification : TopologyControl.TopologyEditionMode.NewTopology);
			panel.Tag = "ATV31_Topology";
			panel.BuildLayout("Topology");
			return panel;
		}

		private static void Print(ParametersManagerBrick model, string path)
		{
			string value = model.GetAttribute(path).AsString();
			if (value.Length != 0)
			{
				Console.WriteLine(path + " = " + value);
			}
		}
	}
}
