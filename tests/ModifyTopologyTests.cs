/*
 * Drives the panel in TopologyModification mode over a host built by CreateHost with --modify. It
 * checks that the stored drive and firmware come back locked, that a changed reference raises a
 * warning the user answers, and what ShowModal returns for each dialog outcome.
 */
namespace ATV31TopologyPanel.Tests
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ArchitectureLayer.Architecture;
	using TopologyPanelExample;
	using Xunit;

	public class ModifyTopologyTests
	{
		[Theory]
		[InlineData("DriveAtv31", "rdbAtv31", "cmbAtv31", "V1.3IE21", "S31-150N4", "CANopen")]
		[InlineData("DriveAtv312", "rdbAtv312", "cmbAtv312", "V5.2IE55", "S312-150N4", "Profibus DP")]
		public void TheStoredTopologyIsRestoredWithDriveAndFirmwareLocked(string drive, string radioButton, string combos, string version, string reference, string optionBoard)
		{
			// CreateHost stores only a version and a reference for the chosen drive, and an option
			// board only for DriveAtv312. Voltage and power are expected to follow from the stored
			// reference. The ATV31 row expects CANopen, the first board the combo lists.
			using (User user = new User("--modify", drive))
			{
				Assert.True(user.Get<RadioButton>(radioButton).Checked);
				Assert.Equal(version, user.Selected(combos + "Version"));
				Assert.Equal(reference, user.Selected(combos + "Reference"));
				Assert.Equal("400 V", user.Selected(combos + "Voltage"));
				Assert.Equal("1.5 kW", user.Selected(combos + "Power"));
				Assert.Equal(optionBoard, user.Selected("cmbAtv312OptionBoard"));
				// In modification mode the drive choice and both firmware combos are expected to
				// be disabled.
				Assert.False(user.Get<GroupBox>("grbChooseDrive").Enabled);
				Assert.False(user.Combo("cmbAtv31Version").Enabled);
				Assert.False(user.Combo("cmbAtv312Version").Enabled);
			}
		}

		[Fact]
		public void AChangedPickWarnsOkRestoresTheStoredOneCancelKeepsItAndSilencesTheWarning()
		{
			using (User user = new User("--modify", "DriveAtv312"))
			using (DialogAnswer answer = new DialogAnswer("btnOk"))
			{
				// The first differing pick brings one warning. Answering with btnOk puts back the
				// stored reference, and its power with it.
				user.Pick("cmbAtv312Reference", "S312-075M2");
				Assert.Single(answer.Messages);
				Assert.StartsWith("Changing the reference", answer.Messages[0]);
				Assert.Equal("S312-150N4", user.Selected("cmbAtv312Reference"));
				Assert.Equal("1.5 kW", user.Selected("cmbAtv312Power"));

				// With btnCancel the new pick stays, and its voltage follows. A later pick brings
				// no further message, so the count stays at two.
				answer.Button = "btnCancel";
				user.Pick("cmbAtv312Reference", "S312-075M2");
				Assert.Equal(2, answer.Messages.Count);
				Assert.Equal("S312-075M2", user.Selected("cmbAtv312Reference"));
				Assert.Equal("230 V", user.Selected("cmbAtv312Voltage"));

				user.Pick("cmbAtv312Reference", "S312-075N4");
				Assert.Equal(2, answer.Messages.Count);
				Assert.Equal("400 V", user.Selected("cmbAtv312Voltage"));
			}
		}

		[Fact]
		public void ShowModalAnswersNoneWithoutFunctionsManagerAndErrorWhenTheDialogIsClosed()
		{
			List<string> message = new List<string> { "Partial factory settings" };
			// Kernel registers its functions manager under an id that starts with its own domain,
			// so this kernel holds one only under
			// OTHER#FunctionModule#FunctionModule.DD.UserFunctions; mrNone is expected here.
			Assert.Equal(PartialFactorySettingSafetyWarning.ModalResult.mrNone, PartialFactorySettingSafetyWarning.ShowModal(new Kernel("OTHER", "."), message));
			Kernel kernel = Program.CreateHost();
			// Without a one-message list the dialog keeps its own text
			using (DialogAnswer answer = new DialogAnswer("btnOk"))
			{
				Assert.Equal(PartialFactorySettingSafetyWarning.ModalResult.mrOk, PartialFactorySettingSafetyWarning.ShowModal(kernel, "not a list"));
				Assert.Equal(PartialFactorySettingSafetyWarning.ModalResult.mrOk, PartialFactorySettingSafetyWarning.ShowModal(kernel));
				Assert.Equal(new[] { "Partial factory settings will be applied.", "Partial factory settings will be applied." }, answer.Messages);
			}
			// FunctionsManagerBrick sets Result to a one-element array before showing the dialog.
			// Closing it without a button leaves that element null, and mrError is expected.
			using (DialogAnswer answer = new DialogAnswer(null))
			{
				Assert.Equal(PartialFactorySettingSafetyWarning.ModalResult.mrError, PartialFactorySettingSafetyWarning.ShowModal(kernel, message));
				Assert.Equal(message, answer.Messages);
			}
		}
	}
}
