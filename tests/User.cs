[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ATV31TopologyPanel.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using ArchitectureLayer.Architecture;
	using ParametersManager.Architecture;
	using TopologyPanelExample;

	/// <summary>
	/// Opens the panel as the example does, in a shown window, and acts on it as a user would
	/// </summary>
	public sealed class User : IDisposable
	{
		private readonly Form form = new Form();

		public User(params string[] args) : this(Program.CreateHost(args), args)
		{
		}

		public User(Kernel kernel, params string[] args)
		{
			Kernel = kernel;
			Panel = Program.OpenPanel(kernel, args);
			form.ClientSize = Panel.Size;
			form.Controls.Add(Panel);
			form.Show();
		}

		public Kernel Kernel { get; private set; }
		public ATV31TopologyPanel Panel { get; private set; }

		public T Get<T>(string name)
		{
			return (T)typeof(ATV31TopologyPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(Panel);
		}

		public ComboBox Combo(string name)
		{
			return Get<ComboBox>(name);
		}

		/// <summary>
		/// The texts a combo shows
		/// </summary>
		public string[] Items(string name)
		{
			ComboBox combo = Combo(name);
			return combo.Items.Cast<object>().Select(combo.GetItemText).ToArray();
		}

		public string Selected(string name)
		{
			ComboBox combo = Combo(name);
			return combo.GetItemText(combo.SelectedItem);
		}

		/// <summary>
		/// Picks the item showing this text and commits the choice
		/// </summary>
		public void Pick(string name, string text)
		{
			ComboBox combo = Combo(name);
			combo.SelectedIndex = Array.IndexOf(Items(name), text);
			string committed = name == "cmbAtv312OptionBoard" ? "OnDropDownClosed" : "OnSelectionChangeCommitted";
			typeof(ComboBox).GetMethod(committed, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
		}

		public void Click(string button)
		{
			RadioButton radioButton = Get<Control>(button) as RadioButton;
			if (radioButton != null)
			{
				radioButton.PerformClick();
			}
			else
			{
				Get<Button>(button).PerformClick();
			}
		}

		public string Model(string path)
		{
			return Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(Program.ParameterModel).GetAttribute(path).AsString();
		}

		public string OkState
		{
			get { return Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(Program.ExtraDataModel).GetAttribute("MDL#Environment|CFG#ApplicativeStates|PRM#Topology_OK_Button_State|ATB#value").AsString(); }
		}

		public void Dispose()
		{
			form.Dispose();
		}
	}

	/// <summary>
	/// While it lives, answers each modal dialog that opens by clicking the button named, or by
	/// closing its window when that is null, and keeps the message each dialog showed
	/// </summary>
	public sealed class DialogAnswer : IDisposable
	{
		public DialogAnswer(string button)
		{
			Button = button;
			Application.Idle += Answer;
		}

		public string Button { get; set; }
		public List<string> Messages { get; } = new List<string>();

		private void Answer(object sender, EventArgs e)
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
			{
				Messages.Add(dialog.Controls.Find("confirmationLabel", true).Select(label => label.Text).FirstOrDefault());
				if (Button == null)
				{
					dialog.Close();
				}
				else
				{
					((Button)dialog.Controls.Find(Button, true)[0]).PerformClick();
				}
			}
		}

		public void Dispose()
		{
			Application.Idle -= Answer;
		}
	}
}
