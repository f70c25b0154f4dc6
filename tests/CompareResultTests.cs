/*
 * Checks how building the compare view chooses its data source from the device parameter models
 * registered in the kernel, and how that choice follows later registrations.
 */
namespace ATV31TopologyPanel.Tests
{
	using System.Collections.Generic;
	using ArchitectureLayer.Architecture;
	using ParametersManager.Architecture;
	using TopologyPanelExample;
	using Xunit;

	public class CompareResultTests
	{
		[Fact]
		public void BuildLayoutShowsTheDifferingParametersOfTheLastMatchingDeviceModel()
		{
			// CreateHost with no arguments registers only the two system device models of domain
			// ATV31, so the first build finds no device model and leaves DataSourcePM null.
			Kernel kernel = Program.CreateHost();
			CompareResult compareResult = new CompareResult();
			compareResult.Initialize(kernel);
			compareResult.BuildLayout("Compare");
			Assert.Null(compareResult.DataSourcePM);

			ParametersManagerBrick atv31 = new ParametersManagerBrick("ATV31#DEV#DriveAtv31#DeviceModule.CD.ParameterModel");
			kernel.ElementsProvider.Register(atv31.PMId, atv31);
			compareResult.BuildLayout("Compare");
			Assert.Same(atv31, compareResult.DataSourcePM);

			// With two device models registered, the later one is expected, together with a fixed
			// source name, displayed data and a filter that keeps only differing values.
			ParametersManagerBrick atv312 = new ParametersManagerBrick("ATV31#DEV#DriveAtv312#DeviceModule.CD.ParameterModel");
			kernel.ElementsProvider.Register(atv312.PMId, atv312);
			compareResult.BuildLayout("Compare");
			Assert.Same(atv312, compareResult.DataSourcePM);
			Assert.Equal("DeviceParameters", compareResult.DataSourceName);
			Assert.Equal("ParametersListDataSources.TVMenu.AllDisplayParameters", compareResult.DisplayedData);
			Assert.Equal(new Dictionary<string, string> { { "IsDifferentFromValue", "True" } }, compareResult.FilterData);
		}
	}
}
