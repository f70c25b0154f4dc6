/*
 * Sets up a comparison view of ATV31 or ATV312 drive parameters. After the base layout is built,
 * it binds a matching parameter manager port as the data source, selects the full display
 * parameter list, and keeps only rows whose IsDifferentFromValue is True.
 */
namespace ATV31TopologyPanel
{
	using System.Collections.Generic;
	using GUIDeviceLibrary.Compare;
	using ParametersManager.Architecture;

	/// <summary>
	/// CompareResult class
	/// </summary>
	public class CompareResult : GUIDeviceLibrary.Compare.CompareResult
	{
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="context">context</param>
		public override void BuildLayout(string context)
		{
			base.BuildLayout(context);
			IParametersManagerPort parametersManagerPort = null;
			// If several bricks match either id, the last one enumerated wins. If none match, the
			// port stays null and is still passed on.
			foreach (ParametersManagerBrick parametersManagerBrick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
			{
				if (parametersManagerBrick.parameterManagerPort.PMId.Equals("ATV31#DEV#DriveAtv312#DeviceModule.CD.ParameterModel") || parametersManagerBrick.parameterManagerPort.PMId.Equals("ATV31#DEV#DriveAtv31#DeviceModule.CD.ParameterModel"))
				{
					parametersManagerPort = parametersManagerBrick.parameterManagerPort;
				}
			}

			this.SetDataSourcePM(parametersManagerPort, "DeviceParameters");
			this.SelectDisplayedData("ParametersListDataSources.TVMenu.AllDisplayParameters");
			Dictionary<string, string> dictionaryFilterData = new Dictionary<string, string> { { "IsDifferentFromValue", "True" } };
			this.SetFilterData(dictionaryFilterData);
		}
	}
}
