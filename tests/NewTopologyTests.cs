/*
 * Drives the panel in NewTopology mode over the catalogue shipped in the data folder. It checks
 * how picks in the version, reference, voltage and power combos narrow one another. It also checks
 * what OK and Cancel write into the parameter model, the option board link, the observer lock,
 * help, and the cleanup done by Unload and DestroyLayout.
 */
namespace ATV31TopologyPanel.Tests
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	public class NewTopologyTests
	{
		/// <summary>
		/// ParametersManagerBrick keeps only the last of several CFG# levels in a row, so this
		/// prefix resolves to
		/// MDL#Topology|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_.
		/// </summary>
		private const string Atv312 = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_";
		private const string Atv31 = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_";
		/// <summary>
		/// Resolves to MDL#Topology|CFG#Atv312OB_Temp|PRM#..., which differs from the
		/// Atv312OB_Current key that CreateHost writes for --modify.
		/// </summary>
		private const string OptionBoard = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|CFG#Atv312OB_Temp|PRM#Atv312OB_Identification|ATB#Atv312OB_Name";

		[Fact]
		public void BuildLayoutFillsBothDrivesFromTheShippedCatalogueWithAtv312Chosen()
		{
			using (User user = new User())
			{
				Assert.True(user.Get<RadioButton>("rdbAtv312").Checked);
				// Every combo starts with All.. and then lists the values the catalogue holds for
				// that drive.
				Assert.Equal(new[] { "All..", "V5.0IE50", "V5.1IE54", "V5.1IE56", "V5.1IE57", "V5.2IE55" }, user.Items("cmbAtv312Version"));
				Assert.Equal(new[] { "All..", "V1.1IE19", "V1.2IE20", "V1.3IE21" }, user.Items("cmbAtv31Version"));
				Assert.Equal(new[] { "All..", "S312-037M2", "S312-075N4", "S312-075M2", "S312-150N4", "S312-220N4" }, user.Items("cmbAtv312Reference"));
				Assert.Equal(new[] { "All..", "230 V", "400 V" }, user.Items("cmbAtv312Voltage"));
				Assert.Equal(new[] { "All..", "0.37 kW", "0.75 kW", "1.5 kW", "2.2 kW" }, user.Items("cmbAtv312Power"));
				Assert.Equal(new[] { "All..", "230 V", "400 V" }, user.Items("cmbAtv31Voltage"));
				Assert.Equal(new[] { "All..", "0.37 kW", "0.75 kW", "1.5 kW" }, user.Items("cmbAtv31Power"));
				Assert.Equal("All..", user.Selected("cmbAtv312Version"));
			}
		}

		[Fact]
		public void ChoosingAtv31ShowsItsGroupWithItsReferences()
		{
			using (User user = new User())
			{
				user.Click("rdbAtv31");
				Assert.True(user.Get<GroupBox>("grbDriveAtv31").Visible);
				Assert.False(user.Get<GroupBox>("grbDriveAtv312").Visible);
				Assert.Equal(new[] { "All..", "S31-037M2", "S31-075M2", "S31-075N4", "S31-150N4" }, user.Items("cmbAtv31Reference"));
			}
		}

		[Fact]
		public void PicksNarrowTheOtherCombosAndAllWidensThemAgain()
		{
			using (User user = new User())
			{
				// Picking a version leaves only the references that exist for it: S312-037M2 drops
				// out under V5.2IE55.
				user.Pick("cmbAtv312Version", "V5.2IE55");
				Assert.Equal(new[] { "All..", "S312-075M2", "S312-075N4", "S312-150N4", "S312-220N4" }, user.Items("cmbAtv312Reference"));
				// S312-220N4 exists only at 400 V and 2.2 kW, so voltage narrows to one value and
				// power, with one value left, is selected.
				user.Pick("cmbAtv312Reference", "S312-220N4");
				Assert.Equal(new[] { "All..", "400 V" }, user.Items("cmbAtv312Voltage"));
				Assert.Equal("2.2 kW", user.Selected("cmbAtv312Power"));
				// Putting the reference back on All.. also resets the version and widens the
				// references again to All.. plus five.
				user.Pick("cmbAtv312Reference", "All..");
				Assert.Equal("All..", user.Selected("cmbAtv312Version"));
				Assert.Equal(6, user.Items("cmbAtv312Reference").Length);

				// Picks also narrow the other way. 230 V leaves two references and their two
				// powers, and 0.75 kW then leaves one reference, which is selected. Its versions
				// exclude V5.0IE50.
				user.Pick("cmbAtv312Voltage", "230 V");
				Assert.Equal(new[] { "All..", "S312-037M2", "S312-075M2" }, user.Items("cmbAtv312Reference"));
				Assert.Equal(new[] { "All..", "0.37 kW", "0.75 kW" }, user.Items("cmbAtv312Power"));
				user.Pick("cmbAtv312Power", "0.75 kW");
				Assert.Equal("S312-075M2", user.Selected("cmbAtv312Reference"));
				Assert.Equal(new[] { "All..", "V5.1IE54", "V5.1IE56", "V5.1IE57", "V5.2IE55" }, user.Items("cmbAtv312Version"));
				Assert.Equal("230 V", user.Selected("cmbAtv312Voltage"));
			}

			// A catalogue where a version begins a version of an earlier grouped entry
			FirmWareReferenceInfo grouped = new FirmWareReferenceInfo { Drive = "ATV312", FirmWareVersion = "V5.1IE54|V5.1IE56" };
			// The grouped entry lists two versions split by '|'. V5.1IE5 is a leading part of
			// both, so matching by prefix would pair T312-2 with the wrong entry.
			grouped.ReferenceInfoCollection.Add(new ReferenceInfo { Reference = "T312-1", Voltage = "230 V", Power = "0.37 kW" });
			FirmWareReferenceInfo prefix = new FirmWareReferenceInfo { Drive = "ATV312", FirmWareVersion = "V5.1IE5" };
			prefix.ReferenceInfoCollection.Add(new ReferenceInfo { Reference = "T312-2", Voltage = "400 V", Power = "0.75 kW" });
			FirmwareReferenceInfoCollection catalogue = new FirmwareReferenceInfoCollection { DefaultSelectedFirmWare = "All.." };
			catalogue.FirmWareReferenceInfoCollObj.AddRange(new[] { grouped, prefix });
			// The catalogue is placed at data/TopologyFiles/ReferenceFilterConfiguration under a
			// fresh folder. Kernel joins its data folder with a relative path and turns '\' into
			// the platform separator.
			string dataFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(dataFolder, "data", "TopologyFiles"));
			File.Move(ReferenceFilterUtilityTests.WriteCatalogue(catalogue), Path.Combine(dataFolder, "data", "TopologyFiles", "ReferenceFilterConfiguration"));
			using (User user = new User(new ArchitectureLayer.Architecture.Kernel("ATV31", dataFolder)))
			{
				user.Pick("cmbAtv312Reference", "T312-2");
				user.Pick("cmbAtv312Version", "V5.1IE5");
				Assert.Equal("T312-2", user.Selected("cmbAtv312Reference"));
			}
		}

		[Fact]
		public void OkStateIsTrueOnlyWhenNothingIsLeftOnAll()
		{
			using (User user = new User())
			{
				// Nothing is picked at first, so the OK state is False. One full reference fills
				// the rest, and putting voltage back on All.. turns it False again.
				Assert.Equal("False", user.OkState);
				user.Pick("cmbAtv312Reference", "S312-150N4");
				Assert.Equal("V5.2IE55", user.Selected("cmbAtv312Version"));
				Assert.Equal("True", user.OkState);
				user.Pick("cmbAtv312Voltage", "All..");
				Assert.Equal("False", user.OkState);
			}
		}

		/// <summary>
		/// Each row pairs a version with the reference attribute expected for it. V5.1IE56 belongs
		/// to the 51IE54 attribute, and V5.0IE50 only to the plain Reference one.
		/// </summary>
		[Theory]
		[InlineData("V5.2IE55", "S312-150N4", "Reference_52IE55", "400 V", "1.5 kW")]
		[InlineData("V5.1IE56", "S312-075M2", "Reference_51IE54", "230 V", "0.75 kW")]
		[InlineData("V5.0IE50", "S312-037M2", "Reference", "230 V", "0.37 kW")]
		public void OkWritesTheAtv312ChoiceIntoTheAttributeOfItsVersion(string version, string reference, string attribute, string voltage, string power)
		{
			using (User user = new User())
			{
				user.Pick("cmbAtv312Version", version);
				user.Pick("cmbAtv312Reference", reference);
				user.Click("psButtonOK");
				// OK writes the version into both the topology and the extra data model's display
				// attribute. The reference goes into its version's attribute and into Reference.
				// In a new topology the option board becomes CANopen.
				Assert.Equal(version, user.Model(Atv312 + "Version"));
				Assert.Equal(version, user.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(TopologyPanelExample.Program.ExtraDataModel)
					.GetAttribute("MDL#Environment|CFG#FirmwareVersionTobeDisplay|PRM#Firmware_Version_Tobe_Display|ATB#value").AsString());
				Assert.Equal(reference, user.Model(Atv312 + attribute));
				Assert.Equal(reference, user.Model(Atv312 + "Reference"));
				Assert.Equal(voltage, user.Model(Atv312 + "Voltage"));
				Assert.Equal(power, user.Model(Atv312 + "Power"));
				Assert.Equal("CANopen", user.Model(OptionBoard));
			}
		}

		[Fact]
		public void OkWithAtv31AndCancelOfANewTopologyEmptyTheOptionBoard()
		{
			using (User user = new User())
			{
				// Choosing ATV31 and then OK writes that drive's values and sets the option board
				// to empty. In a second panel, Cancel of a new topology also empties the board,
				// which showed CANopen.
				user.Click("rdbAtv31");
				user.Pick("cmbAtv31Reference", "S31-150N4");
				user.Click("psButtonOK");
				Assert.Equal("V1.3IE21", user.Model(Atv31 + "Version"));
				Assert.Equal("S31-150N4", user.Model(Atv31 + "Reference"));
				Assert.Equal("400 V", user.Model(Atv31 + "Voltage"));
				Assert.Equal("1.5 kW", user.Model(Atv31 + "Power"));
				Assert.Equal("empty", user.Model(OptionBoard));
			}
			using (User user = new User())
			{
				Assert.Equal("CANopen", user.Model(OptionBoard));
				user.Click("psButtonCancel");
				Assert.Equal("empty", user.Model(OptionBoard));
			}
		}

		[Fact]
		public void OptionBoardComboIsLinkedToTheModel()
		{
			using (User user = new User())
			{
				bool? applicable = null;
				// CreateHost's supported values begin with empty, but the combo lists only the
				// three boards. A pick goes through the Linker into the model and raises
				// TopologyDataChanged with true.
				user.Panel.TopologyDataChanged += canBeApplied => applicable = canBeApplied;
				Assert.Equal(new[] { "CANopen", "Profibus DP", "DeviceNet" }, user.Items("cmbAtv312OptionBoard"));
				user.Pick("cmbAtv312OptionBoard", "DeviceNet");
				Assert.Equal("DeviceNet", user.Model(OptionBoard));
				Assert.True(applicable);
			}
		}

		[Fact]
		public void ObserverCannotChooseTheDriveNorTheAtv312Values()
		{
			// CreateHost with --observer sets UserLevel.Observer. The drive choice and the ATV312
			// combos are then expected to be disabled, and OK to stay False.
			using (User user = new User("--observer"))
			{
				Assert.False(user.Get<RadioButton>("rdbAtv31").Enabled);
				Assert.False(user.Get<RadioButton>("rdbAtv312").Enabled);
				Assert.False(user.Combo("cmbAtv312Reference").Enabled);
				Assert.False(user.Combo("cmbAtv312OptionBoard").Enabled);
				Assert.Equal("False", user.OkState);
			}
		}

		[Fact]
		public void HelpAsksTheHostForThePanelsTopic()
		{
			using (User user = new User())
			{
				// ShowHelp writes "Help: " plus the topic to the console. OpenPanel sets the Tag
				// to ATV31_Topology. The console is swapped to capture that output and put back in
				// finally, so later tests keep theirs.
				TextWriter console = Console.Out;
				StringWriter output = new StringWriter();
				Console.SetOut(output);
				try
				{
					user.Click("psButtonHelp");
				}
				finally
				{
					Console.SetOut(console);
				}
				Assert.Contains("ATV31_Topology", output.ToString());
			}
		}

		[Fact]
		public void UnloadUnlinksTheOptionBoardAndDestroyLayoutDeletesTheExtractedCatalogueOnce()
		{
			ArchitectureLayer.Architecture.Kernel kernel = TopologyPanelExample.Program.CreateHost();
			// With a zipped data folder, FilesManager copies the catalogue to a random temp file
			// and returns that path twice. The panel is expected to keep them in
			// tempConfigFilePath.
			kernel.FilesManager.DataFolderZipped = true;
			using (User user = new User(kernel))
			{
				string extracted = user.Get<string[]>("tempConfigFilePath")[1];
				Assert.True(File.Exists(extracted));
				Assert.Equal(6, user.Items("cmbAtv312Version").Length);

				// After Unload the option board link is removed, so a combo change no longer
				// reaches the model, which still holds CANopen.
				user.Panel.Unload();
				user.Combo("cmbAtv312OptionBoard").SelectedItem = "DeviceNet";
				Assert.Equal("CANopen", user.Model(OptionBoard));

				// DestroyLayout removes the extracted copy. A second call is expected to run
				// without throwing.
				user.Panel.DestroyLayout();
				Assert.False(File.Exists(extracted));
				user.Panel.DestroyLayout();
			}
		}
	}
}
