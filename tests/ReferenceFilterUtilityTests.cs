/*
 * Tests ReferenceFilterUtility, which loads a binary-serialized catalogue of firmware entries and
 * their references. From that catalogue it lists firmware versions per drive and gathers
 * references, powers and voltages for a chosen version. It also narrows references by voltage or
 * power against another combo's choice, lists the firmware versions holding a reference, and
 * compares references. Only the loading test goes through a file; the others build the catalogue
 * in memory with Catalogue and Utility and assign it straight to FirmWareReferenceInfoMapping.
 * "All.." is expected as the first item of every list and as the version choice meaning every
 * entry.
 */
namespace ATV31TopologyPanel.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Declared in this test assembly only so that a serialized catalogue can carry a type from
	/// outside the utility's own assembly.
	/// </summary>
	[Serializable]
	public class ForeignReferenceInfo : ReferenceInfo
	{
	}

	public class ReferenceFilterUtilityTests
	{
		/// <summary>
		/// Writes the graph to a fresh temporary file and returns that file's path for
		/// LoadReferenceDependancies to read.
		/// </summary>
		internal static string WriteCatalogue(object graph)
		{
			string path = Path.GetTempFileName();
			using (FileStream stream = File.Create(path))
			{
				new BinaryFormatter().Serialize(stream, graph);
			}
			return path;
		}

		/// <summary>
		/// One ATV312 entry whose version field groups two versions with "|", holding one
		/// reference.
		/// </summary>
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
			// Kept so the end of the test can check that failed loads leave this mapping in place.
			FirmwareReferenceInfoCollection before = utility.FirmWareReferenceInfoMapping;

			Assert.False(utility.LoadReferenceDependancies(Path.Combine(Path.GetTempPath(), "no-such-catalogue")));
			// A catalogue holding a reference type of another assembly is refused by the binder.
			FirmwareReferenceInfoCollection foreign = Catalogue();
			foreign.FirmWareReferenceInfoCollObj[0].ReferenceInfoCollection.Add(new ForeignReferenceInfo { Reference = "T312-2" });
			Assert.False(utility.LoadReferenceDependancies(WriteCatalogue(foreign)));
			// Same instance, so neither the missing file nor the refused catalogue replaced or
			// cleared the loaded mapping.
			Assert.Same(before, utility.FirmWareReferenceInfoMapping);
		}

		private static ReferenceInfo Reference(string reference, string voltage, string power)
		{
			return new ReferenceInfo { Reference = reference, Voltage = voltage, Power = power };
		}

		/// <summary>
		/// A grouped ATV312 entry and a single one sharing a reference, and one ATV31 entry
		/// </summary>
		private static ReferenceFilterUtility Utility()
		{
			FirmwareReferenceInfoCollection catalogue = Catalogue();
			// T312-2 now sits in the grouped entry and also in the single V5.2IE55 entry, so later
			// tests can check it is gathered once.
			catalogue.FirmWareReferenceInfoCollObj[0].ReferenceInfoCollection.Add(Reference("T312-2", "400 V", "0.37 kW"));
			FirmWareReferenceInfo single = new FirmWareReferenceInfo { Drive = "ATV312", FirmWareVersion = "V5.2IE55" };
			single.ReferenceInfoCollection.AddRange(new[] { Reference("T312-2", "400 V", "0.37 kW"), Reference("T312-3", "400 V", "1.5 kW") });
			FirmWareReferenceInfo atv31 = new FirmWareReferenceInfo { Drive = "ATV31", FirmWareVersion = "V1.1IE19" };
			atv31.ReferenceInfoCollection.Add(Reference("T31-1", "230 V", "0.75 kW"));
			catalogue.FirmWareReferenceInfoCollObj.AddRange(new[] { single, atv31 });
			return new ReferenceFilterUtility { FirmWareReferenceInfoMapping = catalogue };
		}

		private static string[] Names(List<ReferenceInfo> references)
		{
			return references.ConvertAll(reference => reference.Reference).ToArray();
		}

		[Fact]
		public void GroupedVersionsAreListedOneByOneForTheirDrive()
		{
			List<string> atv31 = new List<string>();
			List<string> atv312 = new List<string>();
			// The grouped "V5.1IE54|V5.1IE56" is split and listed version by version, in catalogue
			// order, before the single entry's V5.2IE55.
			Utility().PoplulateFirmwareVersions(ref atv31, ref atv312);
			Assert.Equal(new[] { "All..", "V1.1IE19" }, atv31);
			Assert.Equal(new[] { "All..", "V5.1IE54", "V5.1IE56", "V5.2IE55" }, atv312);
		}

		[Fact]
		public void ReferenceDependanciesFollowTheVersionOrGatherEveryReferenceOnceForAll()
		{
			ReferenceFilterUtility utility = Utility();
			List<ReferenceInfo> atv31 = null, atv312 = null;
			List<string> power31 = null, power312 = null, voltage31 = null, voltage312 = null;
			// V5.1IE56 matches only the grouped entry, so ATV312 gets T312-1 and T312-2. Their
			// shared "0.37 kW" is listed once. The ATV31 reference list stays null while its power
			// list becomes empty.
			utility.PopulateReferenceDependancies("V5.1IE56", ref atv31, ref atv312, ref power31, ref power312, ref voltage31, ref voltage312);
			Assert.Null(atv31);
			Assert.Equal(new[] { "All..", "T312-1", "T312-2" }, Names(atv312));
			Assert.Equal(new[] { "All..", "0.37 kW" }, power312);
			Assert.Equal(new[] { "All..", "230 V", "400 V" }, voltage312);
			Assert.Empty(power31);

			// "All.." gathers every entry of each drive. T312-2, held by two entries, still
			// appears once.
			utility.PopulateReferenceDependancies("All..", ref atv31, ref atv312, ref power31, ref power312, ref voltage31, ref voltage312);
			Assert.Equal(new[] { "All..", "T312-1", "T312-2", "T312-3" }, Names(atv312));
			Assert.Equal(new[] { "All..", "T31-1" }, Names(atv31));
			Assert.Equal(new[] { "All..", "0.37 kW", "1.5 kW" }, power312);
			Assert.Equal(new[] { "All..", "0.75 kW" }, power31);

			// Run again after "All.." to show that the lists are replaced rather than appended to.
			utility.PopulateReferenceDependancies("V5.1IE56", ref atv31, ref atv312, ref power31, ref power312, ref voltage31, ref voltage312);
			Assert.Equal(new[] { "All..", "T312-1", "T312-2" }, Names(atv312));

			// A version that begins one of a grouped entry's versions is not that entry's
			FirmWareReferenceInfo prefix = new FirmWareReferenceInfo { Drive = "ATV312", FirmWareVersion = "V5.1IE5" };
			prefix.ReferenceInfoCollection.Add(Reference("T312-3", "400 V", "1.5 kW"));
			utility.FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj.Add(prefix);
			// Only the added entry's T312-3 comes back; T312-1 and T312-2 from the grouped entry
			// do not.
			utility.PopulateReferenceDependancies("V5.1IE5", ref atv31, ref atv312, ref power31, ref power312, ref voltage31, ref voltage312);
			Assert.Equal(new[] { "All..", "T312-3" }, Names(atv312));
		}

		[Fact]
		public void VoltageAndPowerFiltersNarrowByTheOtherComboUnlessNothingIsLeft()
		{
			ReferenceFilterUtility utility = Utility();
			List<ReferenceInfo> atv31 = null, atv312 = null;
			List<string> power31 = null, power312 = null, voltage31 = null, voltage312 = null;
			utility.PopulateReferenceDependancies("All..", ref atv31, ref atv312, ref power31, ref power312, ref voltage31, ref voltage312);
			ComboBox other = new ComboBox();
			other.Items.AddRange(new object[] { "All..", "0.37 kW", "0.75 kW" });

			other.SelectedIndex = 0;
			// With "All.." chosen in the other combo, power does not narrow, so both 400 V
			// references remain.
			Assert.Equal(new[] { "All..", "T312-2", "T312-3" }, Names(utility.GetFilteredReferenceForSelectedVoltage("400 V", "DriveAtv312", other)));
			other.SelectedIndex = 1;
			// With 0.37 kW chosen, 400 V narrows to T312-2; T312-3 is 1.5 kW.
			Assert.Equal(new[] { "All..", "T312-2" }, Names(utility.GetFilteredReferenceForSelectedVoltage("400 V", "DriveAtv312", other)));
			// T31-1 is 230 V but 0.75 kW, so nothing matches both. The result falls back to the
			// voltage-only match instead of being empty.
			Assert.Equal(new[] { "All..", "T31-1" }, Names(utility.GetFilteredReferenceForSelectedVoltage("230 V", "DriveAtv31", other)));
			// A voltage that no gathered reference has throws instead of returning just "All..".
			Assert.Throws<KeyNotFoundException>(() => utility.GetFilteredReferenceForSelectedVoltage("690 V", "DriveAtv312", other));

			other.Items.Clear();
			other.Items.AddRange(new object[] { "All..", "230 V", "400 V" });
			other.SelectedIndex = 1;
			// The other combo now holds voltages with 230 V chosen, so 0.37 kW keeps T312-1 and
			// drops T312-2 at 400 V.
			Assert.Equal(new[] { "All..", "T312-1" }, Names(utility.GetFilteredReferenceForSelectedPower("0.37 kW", "DriveAtv312", other)));
			// The only 1.5 kW reference is at 400 V, so the 230 V choice leaves nothing and the
			// power-only match is returned.
			Assert.Equal(new[] { "All..", "T312-3" }, Names(utility.GetFilteredReferenceForSelectedPower("1.5 kW", "DriveAtv312", other)));
		}

		[Fact]
		public void FirmwareListsOfReferencesStartWithAllAndOnlyTheListOverloadDropsRepeats()
		{
			ReferenceFilterUtility utility = Utility();
			ReferenceInfo shared = Reference("T312-2", "400 V", "0.37 kW");
			// T312-2 is in the grouped entry and the single entry, giving all three versions after
			// "All..".
			Assert.Equal(new[] { "All..", "V5.1IE54", "V5.1IE56", "V5.2IE55" }, utility.GetFirmWareListForReference(shared));
			// The "All.." placeholder reference adds nothing. T312-3 brings V5.2IE55 again, yet it
			// appears once.
			Assert.Equal(new[] { "All..", "V5.1IE54", "V5.1IE56", "V5.2IE55" }, utility.GetFirmWareListForReference(new List<ReferenceInfo> { Reference("All..", "All..", "All.."), shared, Reference("T312-3", "", "") }));
			// A reference held by no entry yields only "All..".
			Assert.Equal(new[] { "All.." }, utility.GetFirmWareListForReference(Reference("T9", "", "")));
		}

		[Fact]
		public void ReferencesAreEqualByNameOnly()
		{
			// Voltage and power differ, yet the references are equal because only Reference is
			// compared.
			Assert.True(Reference("T312-1", "230 V", "0.37 kW").Equals(Reference("T312-1", "400 V", "1.5 kW")));
			Assert.False(Reference("T312-1", "230 V", "0.37 kW").Equals(Reference("T312-2", "230 V", "0.37 kW")));
			// A null Reference on either side makes the pair unequal.
			Assert.False(Reference("T312-1", "", "").Equals(Reference(null, "", "")));
			Assert.False(Reference(null, "", "").Equals(Reference("T312-1", "", "")));
			// An object that is not a ReferenceInfo is never equal, even with the same text.
			Assert.False(Reference("T312-1", "", "").Equals("T312-1"));
		}
	}
}
