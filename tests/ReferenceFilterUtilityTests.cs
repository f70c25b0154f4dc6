namespace ATV31TopologyPanel.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
	using Xunit;

	[Serializable]
	public class ForeignReferenceInfo : ReferenceInfo
	{
	}

	public class ReferenceFilterUtilityTests
	{
		private static string WriteCatalogue(object graph)
		{
			string path = Path.GetTempFileName();
			using (FileStream stream = File.Create(path))
			{
				new BinaryFormatter().Serialize(stream, graph);
			}
			return path;
		}

		private static FirmwareReferenceInfoCollection Catalogue()
		{
			FirmWareReferenceInfo atv312 = new FirmWareReferenceInfo { Drive = "ATV312", FirmWareVersion = "V5.1IE54|V5.1IE56" };
			atv312.ReferenceInfoCollection.Add(new ReferenceInfo { Reference = "T312-1", Voltage = "230 V", Power = "0.37 kW" });
			FirmwareReferenceInfoCollection catalogue = new FirmwareReferenceInfoCollection { DefaultSelectedFirmWare = "All.." };
			catalogue.FirmWareReferenceInfoCollObj.Add(atv312);
			return catalogue;
		}

		[Fact]
		public void LoadReferenceDependanciesReadsTheCatalogueAndRefusesMissingOrForeignFiles()
		{
			ReferenceFilterUtility utility = new ReferenceFilterUtility();
			Assert.True(utility.LoadReferenceDependancies(WriteCatalogue(Catalogue())));
			FirmWareReferenceInfo loaded = utility.FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj[0];
			Assert.Equal("V5.1IE54|V5.1IE56", loaded.FirmWareVersion);
			Assert.Equal("T312-1", loaded.ReferenceInfoCollection[0].Reference);
			FirmwareReferenceInfoCollection before = utility.FirmWareReferenceInfoMapping;

			Assert.False(utility.LoadReferenceDependancies(Path.Combine(Path.GetTempPath(), "no-such-catalogue")));
			// A catalogue holding a reference type of another assembly is refused by the binder.
			FirmwareReferenceInfoCollection foreign = Catalogue();
			foreign.FirmWareReferenceInfoCollObj[0].ReferenceInfoCollection.Add(new ForeignReferenceInfo { Reference = "T312-2" });
			Assert.False(utility.LoadReferenceDependancies(WriteCatalogue(foreign)));
			Assert.Same(before, utility.FirmWareReferenceInfoMapping);
		}
	}
}
