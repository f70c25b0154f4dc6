// Stand-in for the host program's GUI library, written from this project's calls: the property
// models the designer code sets, the host's buttons and its dialog box base.
namespace GUILibraryInterfaces.Common
{
	using System.Windows.Forms;

	/// <summary>
	/// Link of a widget property to a model attribute
	/// </summary>
	public class PropertyModel
	{
		public enum OperationValue
		{
			None
		}

		public string AttributeName { get; set; }
		public string AttributeType { get; set; }
		public OperationValue Operation { get; set; }
	}

	public enum ActionType
	{
		None
	}

	/// <summary>
	/// Action of a widget event
	/// </summary>
	public class EventModel
	{
		public ActionType ActionType { get; set; }
		public string SynchronousServiceId { get; set; }
	}

	public class PSButton : Button
	{
		public EventModel EVTClick { get; } = new EventModel();
		public PropertyModel PSBitmap { get; } = new PropertyModel();
		public PropertyModel PSEnabled { get; } = new PropertyModel();
		public PropertyModel PSLabel { get; } = new PropertyModel();
		public PropertyModel PSToolTip { get; } = new PropertyModel();
		public PropertyModel PSVisible { get; } = new PropertyModel();
	}

	/// <summary>
	/// Base of the host's panels and dialog boxes
	/// </summary>
	public class PSUserControl : UserControl
	{
		public PropertyModel PSBackColor { get; } = new PropertyModel();
		public PropertyModel PSVisible { get; } = new PropertyModel();
		public PropertyModel PSWidgetIdentifer { get; } = new PropertyModel();
	}
}

namespace GUILibraryInterfaces.DialogBox
{
	using System.Windows.Forms;
	using GUILibraryInterfaces.Common;

	/// <summary>
	/// Dialog box shown by the functions manager; its buttons write the answer into Result
	/// </summary>
	public class PSDialogBoxGeneric : PSUserControl
	{
		public bool ShowTitleBar { get; set; }
		public object Result { get; set; }

		public virtual void BuildLayout(string context)
		{
		}

		public virtual void SetUserData(params object[] userData)
		{
		}

		public void CloseDialogBox()
		{
			Form form = FindForm();
			if (form != null)
			{
				form.Close();
			}
		}
	}
}

namespace DD.FM.Architecture
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using GUILibraryInterfaces.DialogBox;

	/// <summary>
	/// The host's functions manager: shows a plug-in's dialog box modally
	/// </summary>
	public class FunctionsManagerBrick
	{
		public object[] DisplayComplexDialogBox(string dialogBoxName, object[] userData)
		{
			Type dialogBoxType = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(assembly => { try { return assembly.GetExportedTypes(); } catch (Exception) { return Type.EmptyTypes; } })
				.First(type => type.Name == dialogBoxName && type.IsSubclassOf(typeof(PSDialogBoxGeneric)));
			PSDialogBoxGeneric dialogBox = (PSDialogBoxGeneric)Activator.CreateInstance(dialogBoxType);
			dialogBox.BuildLayout(dialogBoxName);
			dialogBox.SetUserData(userData);
			dialogBox.Result = new object[1];
			using (Form form = new Form())
			{
				form.Text = dialogBoxName;
				form.FormBorderStyle = dialogBox.ShowTitleBar ? FormBorderStyle.FixedDialog : FormBorderStyle.None;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.ClientSize = dialogBox.Size;
				form.Controls.Add(dialogBox);
				form.ShowDialog();
			}
			return (object[])dialogBox.Result;
		}
	}
}
