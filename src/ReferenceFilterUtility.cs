/*
 * Loads a binary-serialized table of firmware entries and builds the reference, power and voltage
 * lists behind the drive filter dropdowns. LoadReferenceDependancies must succeed first, because
 * the populate methods read FirmWareReferenceInfoMapping without a null check.
 * PopulateReferenceDependancies picks one firmware's references, or all of them, puts the shared
 * "All.." item at the head of each drive's list, and fills per-drive dictionaries keyed by power
 * and by voltage. The two GetFilteredReference methods read those dictionaries, so they rely on
 * that call having run for the current selection. A firmware entry's version string may hold
 * several versions separated by '|'.
 */
namespace ATV31TopologyPanel
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Windows.Forms;

	/// <summary>
	/// Reference Panel Filtering Utility Class
	/// </summary>
	public class ReferenceFilterUtility
	{
		/// <summary>
		/// Null until a file is loaded or a caller assigns it. After a failed load it keeps its
		/// previous value.
		/// </summary>
		private FirmwareReferenceInfoCollection _firmWareReferenceInfoMapping;
		#region Private members

		/// <summary>
		/// Firmware reference info mapping object
		/// </summary>
		public FirmwareReferenceInfoCollection FirmWareReferenceInfoMapping
		{
			get { return _firmWareReferenceInfoMapping; }
			set { _firmWareReferenceInfoMapping = value; }
		}

		/// <summary>
		/// Default All Dropdown string
		/// </summary>
		private const string DEFAULT_ALL = "All..";

		/// <summary>
		/// Holds the reference strings already gathered for the "All.." case, so a reference that
		/// appears under several firmware entries is added once. It is replaced with a new
		/// dictionary on every pass of the firmware loop.
		/// </summary>
		private Dictionary<string, ReferenceInfo> referenceDict;

		/// <summary>
		/// Power Dependecies i.e. all references for selected power Dictionary-ATV31
		/// </summary>
		private Dictionary<string, List<ReferenceInfo>> powerDependeciesDict31;

		/// <summary>
		/// Voltage Dependecies i.e. all references for selected power Dictionary -ATV31
		/// </summary>
		private Dictionary<string, List<ReferenceInfo>> voltageDependeciesDict31;

		/// <summary>
		/// Power Dependecies i.e. all references for selected power Dictionary-ATV312
		/// </summary>
		private Dictionary<string, List<ReferenceInfo>> powerDependeciesDict312;

		/// <summary>
		/// Voltage Dependecies i.e. all references for selected power Dictionary -312
		/// </summary>
		private Dictionary<string, List<ReferenceInfo>> voltageDependeciesDict312;

		/// <summary>
		/// A single lazily created item shared by every list and bucket. ReferenceInfo.Equals
		/// compares only Reference, so any item whose Reference is "All.." counts as equal to it in
		/// Contains.
		/// </summary>
		private ReferenceInfo _referenceInfoDefault;

		/*Category : Coding Rule-455791-Constant Naming Convention
				* Reason : Constant naming convention is defined in C# coding guidelines.
		*/
		private const string DRIVE_ATV31 = "DriveAtv31";
		private const string DRIVE_ATV312 = "DriveAtv312";

		/// <summary>
		/// Default All reference info object
		/// </summary>
		private ReferenceInfo ReferenceInfoDefault
		{
			get
			{
				if (_referenceInfoDefault == null)
				{
					_referenceInfoDefault = new ReferenceInfo();
					_referenceInfoDefault.Reference = DEFAULT_ALL;
					_referenceInfoDefault.Power = DEFAULT_ALL;
					_referenceInfoDefault.Voltage = DEFAULT_ALL;
				}
				return _referenceInfoDefault;
			}
			set
			{
				_referenceInfoDefault = value;
			}
		}

		#endregion Private members

		/// <summary>
		/// Loads the reference dependancies.
		/// </summary>
		/// <param name="binaryFilePath">The binary file path.</param>
		/// <returns></returns>
		public bool LoadReferenceDependancies(string binaryFilePath)
		{
			bool returnValue = false;
			try
			{
				FileStream fileStreamVar = null;
				// A missing file returns false without throwing.
				if (File.Exists(binaryFilePath))
				{
					fileStreamVar = File.Open(binaryFilePath, FileMode.Open);
					try
					{
						BinaryFormatter binaryFormatterVar = new BinaryFormatter();
						// The binder rejects any type outside the reference mapping types, which
						// makes Deserialize throw.
						binaryFormatterVar.Binder = new ReferenceMappingBinder();
						FirmWareReferenceInfoMapping = (FirmwareReferenceInfoCollection)binaryFormatterVar.Deserialize(fileStreamVar);
					}
					finally
					{
						// The stream is closed even when Deserialize throws; that exception then
						// reaches the outer catch.
						fileStreamVar.Close();
					}
					if (FirmWareReferenceInfoMapping != null)
					{
						returnValue = true;
					}
				}
				return returnValue;
			}
			catch (System.Exception)
			{
				return returnValue;
			}
		}

		/// <summary>
		/// Poplulate Firmware versions
		/// </summary>
		public void PoplulateFirmwareVersions(ref List<string> firmWareVersionsATV31, ref List<string> firmWareVersionsATV312)
		{
			// "All.." is added only when absent, but the versions below are appended on every
			// call.
			if (!(firmWareVersionsATV31.Contains(DEFAULT_ALL)))
			{
				firmWareVersionsATV31.Add(DEFAULT_ALL);
			}

			if (!(firmWareVersionsATV312.Contains(DEFAULT_ALL)))
			{
				firmWareVersionsATV312.Add(DEFAULT_ALL);
			}
			foreach (FirmWareReferenceInfo firmWareRefInfo in FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
			{

				// For example, an ATV31 entry "V1.1|V1.2" adds "V1.1" and "V1.2" to the ATV31
				// list. Entries whose Drive is neither ATV31 nor ATV312 are skipped.
				if (firmWareRefInfo.FirmWareVersion.Contains("|"))
				{
					string[] firmWareVersionsArr = firmWareRefInfo.FirmWareVersion.Split('|');
					for (int count = 0; count < firmWareVersionsArr.Length; count++)
					{
						if (firmWareRefInfo.Drive == "ATV31")
						{
							firmWareVersionsATV31.Add(firmWareVersionsArr[count]);
						}
						else if (firmWareRefInfo.Drive == "ATV312")
						{

							firmWareVersionsATV312.Add(firmWareVersionsArr[count]);
						}
					}
				}
				else
				{
					if (firmWareRefInfo.Drive == "ATV31")
					{
						firmWareVersionsATV31.Add(firmWareRefInfo.FirmWareVersion);
					}
					else if (firmWareRefInfo.Drive == "ATV312")
					{
						firmWareVersionsATV312.Add(firmWareRefInfo.FirmWareVersion);
					}
				}
			}
		}

		/// <summary>
		/// Populate reference dependancies
		/// </summary>
		public void PopulateReferenceDependancies(string selectedFirmware, ref List<ReferenceInfo> refInfoListAtv31, ref List<ReferenceInfo> refInfoListAtv312,
			ref List<string> powerList31, ref List<string> powerList312, ref List<string> voltageList31, ref List<string> voltageList312)
		{
			// Each dictionary and output list is cleared, or created when null. The ref parameters
			// hand any new list back to the caller.
			if (powerDependeciesDict31 == null)
			{
				powerDependeciesDict31 = new Dictionary<string, List<ReferenceInfo>>();
			}
			else
			{
				powerDependeciesDict31.Clear();
			}
			if (voltageDependeciesDict31 == null)
			{
				voltageDependeciesDict31 = new Dictionary<string, List<ReferenceInfo>>();
			}
			else
			{
				voltageDependeciesDict31.Clear();
			}

			if (powerDependeciesDict312 == null)
			{
				powerDependeciesDict312 = new Dictionary<string, List<ReferenceInfo>>();
			}
			else
			{
				powerDependeciesDict312.Clear();
			}
			if (voltageDependeciesDict312 == null)
			{
				voltageDependeciesDict312 = new Dictionary<string, List<ReferenceInfo>>();
			}
			else
			{
				voltageDependeciesDict312.Clear();
			}
			if (powerList31 == null)
			{
				powerList31 = new List<string>();
			}
			else
			{
				powerList31.Clear();
			}
			if (powerList312 == null)
			{
				powerList312 = new List<string>();
			}
			else
			{
				powerList312.Clear();
			}
			if (voltageList31 == null)
			{
				voltageList31 = new List<string>();
			}
			else
			{
				voltageList31.Clear();
			}
			if (voltageList312 == null)
			{
				voltageList312 = new List<string>();
			}
			else
			{
				voltageList312.Clear();
			}

			// The first entry whose version equals selectedFirmware, or lists it among its '|'
			// parts, supplies the list for its own drive and ends the loop. The other drive's list
			// keeps whatever the caller passed in. For example, selecting "V1.2" with an ATV312
			// entry "V1.1|V1.2" sets only refInfoListAtv312.
			foreach (FirmWareReferenceInfo firmWareRefInfo in FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
			{
				List<ReferenceInfo> refInfoList = null;
				referenceDict = new Dictionary<string, ReferenceInfo>();
				if (firmWareRefInfo.FirmWareVersion == selectedFirmware)
				{
					// The caller receives the entry's own collection, so the "All.." insert
					// further down also changes the loaded mapping. The Contains checks there stop
					// a second insert on later calls.
					refInfoList = firmWareRefInfo.ReferenceInfoCollection;
					if (firmWareRefInfo.Drive == "ATV31")
					{
						refInfoListAtv31 = refInfoList;
					}
					else if (firmWareRefInfo.Drive == "ATV312")
					{
						refInfoListAtv312 = refInfoList;
					}
					break;
				}
				else if (firmWareRefInfo.FirmWareVersion.Contains("|") && Array.IndexOf(firmWareRefInfo.FirmWareVersion.Split('|'), selectedFirmware) >= 0)
				{
					refInfoList = firmWareRefInfo.ReferenceInfoCollection;
					if (firmWareRefInfo.Drive == "ATV31")
					{
						refInfoListAtv31 = refInfoList;
					}
					else if (firmWareRefInfo.Drive == "ATV312")
					{
						refInfoListAtv312 = refInfoList;
					}
					break;
				}
			}

			//If selectedFirmware is All then accumulate all references from
			// the reference list - Eliminate duplicate entries.
			if (selectedFirmware == DEFAULT_ALL || (refInfoListAtv31 == null && refInfoListAtv312 == null))
			{
				refInfoListAtv31 = new List<ReferenceInfo>();
				refInfoListAtv312 = new List<ReferenceInfo>();
				foreach (FirmWareReferenceInfo firmWareRefInfo in FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
				{
					foreach (ReferenceInfo refInfo in firmWareRefInfo.ReferenceInfoCollection)
					{
						if (refInfo.Reference != DEFAULT_ALL && !referenceDict.ContainsKey(refInfo.Reference))
						{
							if (firmWareRefInfo.Drive == "ATV31")
							{
								refInfoListAtv31.Add(refInfo);
							}
							else if (firmWareRefInfo.Drive == "ATV312")
							{
								if (!refInfoListAtv312.Contains(refInfo))
								{
									refInfoListAtv312.Add(refInfo);
								}
							}
							referenceDict.Add(refInfo.Reference, refInfo);
						}
					}
				}
			}
			if (refInfoListAtv31 != null)
			{
				// Index 0 makes "All.." the first dropdown item.
				if (!refInfoListAtv31.Contains(ReferenceInfoDefault))
				{
					refInfoListAtv31.Insert(0, ReferenceInfoDefault);
				}
			}
			if (refInfoListAtv312 != null)
			{
				if (!refInfoListAtv312.Contains(ReferenceInfoDefault))
				{
					refInfoListAtv312.Insert(0, ReferenceInfoDefault);
				}
			}

			// The dictionaries were cleared above, so the power and voltage lists reflect only the
			// references chosen in this call.
			PopulateVolateAndPowerMappingList(refInfoListAtv31, refInfoListAtv312, ref powerList31, ref powerList312, ref voltageList31, ref voltageList312);
		}

		/// <summary>
		/// Populate Volate and Power(to List)
		/// </summary>
		public void PopulateVolateAndPowerMappingList(List<ReferenceInfo> refInfoList31, List<ReferenceInfo> refInfoList312, ref List<string> powerList31, ref List<string> powerList312, ref List<string> voltageList31, ref List<string> voltageList312)
		{
			List<ReferenceInfo> tempRefInfoList;
			#region ATV31

			// Each new power or voltage key starts a bucket with the "All.." item, and references
			// sharing that key are appended. For example, A(0.37kW,230V) and B(0.37kW,400V) give
			// 0.37kW→[All,A,B], 230V→[All,A] and 400V→[All,B]. The "All.." item itself yields a
			// key "All.." holding only itself. The dictionaries must already exist, and nothing
			// here clears them or the lists.
			if (refInfoList31 != null)
			{
				foreach (ReferenceInfo refInfo in refInfoList31)
				{
					//Create Power vs Reference Info List Mapping Dictionary
					if (!(powerDependeciesDict31.ContainsKey(refInfo.Power)))
					{
						tempRefInfoList = new List<ReferenceInfo>();
						tempRefInfoList.Add(ReferenceInfoDefault);
						if (refInfo.Power != DEFAULT_ALL)
						{
							tempRefInfoList.Add(refInfo);
						}
						powerDependeciesDict31.Add(refInfo.Power, tempRefInfoList);
					}
					else
					{
						tempRefInfoList = powerDependeciesDict31[refInfo.Power];
						tempRefInfoList.Add(refInfo);
					}
					//Create Voltage vs Reference Info List Mapping Dictionary
					if (!(voltageDependeciesDict31.ContainsKey(refInfo.Voltage)))
					{
						tempRefInfoList = new List<ReferenceInfo>();
						tempRefInfoList.Add(ReferenceInfoDefault);
						if (refInfo.Voltage != DEFAULT_ALL)
						{
							tempRefInfoList.Add(refInfo);
						}
						voltageDependeciesDict31.Add(refInfo.Voltage, tempRefInfoList);
					}
					else
					{
						tempRefInfoList = voltageDependeciesDict31[refInfo.Voltage];
						tempRefInfoList.Add(refInfo);
					}
				}

				//Populate Power List
				foreach (string power in powerDependeciesDict31.Keys)
				{
					powerList31.Add(power);
				}

				//Populate Voltage List
				foreach (string voltage in voltageDependeciesDict31.Keys)
				{
					voltageList31.Add(voltage);
				}
			}
			#endregion ATV31

			#region ATV312
			// This builds the ATV312 dictionaries and lists in the same way as the ATV31 block.
			if (refInfoList312 != null)
			{
				foreach (ReferenceInfo refInfo in refInfoList312)
				{
					//Create Power vs Reference Info List Mapping Dictionary
					if (!(powerDependeciesDict312.ContainsKey(refInfo.Power)))
					{
						tempRefInfoList = new List<ReferenceInfo>();
						tempRefInfoList.Add(ReferenceInfoDefault);
						if (refInfo.Power != DEFAULT_ALL)
						{
							tempRefInfoList.Add(refInfo);
						}
						powerDependeciesDict312.Add(refInfo.Power, tempRefInfoList);
					}
					else
					{
						tempRefInfoList = powerDependeciesDict312[refInfo.Power];
						tempRefInfoList.Add(refInfo);
					}

					//Create Voltage vs Reference Info List Mapping Dictionary
					if (!(voltageDependeciesDict312.ContainsKey(refInfo.Voltage)))
					{
						tempRefInfoList = new List<ReferenceInfo>();
						tempRefInfoList.Add(ReferenceInfoDefault);
						if (refInfo.Voltage != DEFAULT_ALL)
						{
							tempRefInfoList.Add(refInfo);
						}
						voltageDependeciesDict312.Add(refInfo.Voltage, tempRefInfoList);
					}
					else
					{
						tempRefInfoList = voltageDependeciesDict312[refInfo.Voltage];
						tempRefInfoList.Add(refInfo);
					}
				}

				//Populate Power List
				foreach (string power in powerDependeciesDict312.Keys)
				{
					powerList312.Add(power);
				}

				//Populate Voltage List
				foreach (string voltage in voltageDependeciesDict312.Keys)
				{
					voltageList312.Add(voltage);
				}
			}
			#endregion ATV312
		}

		/// <summary>
		/// Gets the firmware list for reference.
		/// </summary>
		/// <param name="refInfo">Reference info object</param>
		public List<string> GetFirmWareListForReference(ReferenceInfo refInfo)
		{
			List<string> firmwareList = new List<string>();
			if (!(firmwareList.Contains(DEFAULT_ALL)))
			{
				firmwareList.Add(DEFAULT_ALL);
			}
			if (FirmWareReferenceInfoMapping != null)
			{
				foreach (FirmWareReferenceInfo firmWareRefInfo in FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
				{
					// Contains matches on the Reference string through ReferenceInfo.Equals, not
					// on instance identity. A version listed under two matching entries is added
					// twice.
					if (firmWareRefInfo.ReferenceInfoCollection.Contains(refInfo))
					{
						if (firmWareRefInfo.FirmWareVersion.Contains("|"))
						{
							string[] fWArrToAdd = firmWareRefInfo.FirmWareVersion.Split('|');
							for (int count = 0; count < fWArrToAdd.Length; count++)
							{

								firmwareList.Add(fWArrToAdd[count]);
							}
						}
						else
						{
							firmwareList.Add(firmWareRefInfo.FirmWareVersion);
						}
					}
				}
			}

			return firmwareList;
		}

		/// <summary>
		/// Gets the firmware list for reference.
		/// </summary>
		/// <param name="listReferenceInfo"></param>
		public List<string> GetFirmWareListForReference(List<ReferenceInfo> listReferenceInfo)
		{
			// Unlike the single-reference overload, this one skips "All.." items and adds each
			// version only once.
			List<string> firmwareList = new List<string>();
			if (!(firmwareList.Contains(DEFAULT_ALL)))
			{
				firmwareList.Add(DEFAULT_ALL);
			}

			if (FirmWareReferenceInfoMapping != null)
			{
				foreach (FirmWareReferenceInfo firmWareRefInfo in FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
				{
					foreach (ReferenceInfo refInfo in listReferenceInfo)
					{

						if (refInfo.Reference != DEFAULT_ALL && firmWareRefInfo.ReferenceInfoCollection.Contains(refInfo))
						{
							if (firmWareRefInfo.FirmWareVersion.Contains("|"))
							{
								string[] fWArrToAdd = firmWareRefInfo.FirmWareVersion.Split('|');
								for (int count = 0; count < fWArrToAdd.Length; count++)
								{
									if (!firmwareList.Contains(fWArrToAdd[count]))
									{
										firmwareList.Add(fWArrToAdd[count]);
									}
								}
							}
							else if (!firmwareList.Contains(firmWareRefInfo.FirmWareVersion))
							{
								firmwareList.Add(firmWareRefInfo.FirmWareVersion);
							}
						}
					}
				}
			}

			return firmwareList;
		}

		/// <summary>
		/// Get corresponding reference dependencies for selected voltage
		/// </summary>
		public List<ReferenceInfo> GetFilteredReferenceForSelectedVoltage(string selectedVoltage, string currentDrive, ComboBox cmbBox)
		{
			List<ReferenceInfo> filteredRefInfo;
			List<ReferenceInfo> refInfoList = null;
			filteredRefInfo = new List<ReferenceInfo>();
			if (currentDrive == DRIVE_ATV312)
			{
				// The indexer throws KeyNotFoundException when selectedVoltage is not a key built
				// by the last populate call. cmbBox must have a selected item.
				refInfoList = voltageDependeciesDict312[selectedVoltage];
				// Returns the stored bucket itself, not a copy.
				if (cmbBox.SelectedItem.ToString() == DEFAULT_ALL)
				{
					return refInfoList;
				}
				string powerSelected = cmbBox.SelectedItem.ToString();
				foreach (ReferenceInfo refInfo in refInfoList)
				{
					// Keeps references with the chosen power, plus the "All.." item, whose Voltage
					// is "All..".
					if (refInfo.Power == powerSelected || refInfo.Voltage == DEFAULT_ALL)
					{
						filteredRefInfo.Add(refInfo);
					}
				}
			}
			else if (currentDrive == DRIVE_ATV31)
			{
				refInfoList = voltageDependeciesDict31[selectedVoltage];
				if (cmbBox.SelectedItem.ToString() == DEFAULT_ALL)
				{
					return refInfoList;
				}
				string powerSelected = cmbBox.SelectedItem.ToString();
				filteredRefInfo = new List<ReferenceInfo>();
				foreach (ReferenceInfo refInfo in refInfoList)
				{
					if (refInfo.Power == powerSelected || refInfo.Voltage == DEFAULT_ALL)
					{
						filteredRefInfo.Add(refInfo);
					}
				}
			}

			// Each bucket starts with "All..", so a count above one means at least one real match.
			// For example, bucket [All, A(0.37kW), B(0.75kW)] with 0.75kW gives [All, B]. With
			// 1.5kW only [All] is left, so the whole bucket is returned. An unknown drive returns
			// null.
			if (filteredRefInfo.Count > 1)
			{
				return filteredRefInfo;
			}
			return refInfoList;
		}

		/// <summary>
		/// Get corresponding reference dependencies for selected power
		/// </summary>
		public List<ReferenceInfo> GetFilteredReferenceForSelectedPower(string selectedPower, string currrentDrive, ComboBox cmbBox)
		{
			List<ReferenceInfo> filteredRefInfo = new List<ReferenceInfo>();

			List<ReferenceInfo> refInfoList = null;
			if (currrentDrive == DRIVE_ATV312)
			{
				// The same lookup as the voltage method, with the same missing-key and selection
				// preconditions, applied to the power dictionaries.
				refInfoList = powerDependeciesDict312[selectedPower];
				if (cmbBox.SelectedItem.ToString() == DEFAULT_ALL)
				{
					return refInfoList;
				}
				string voltageSelected = cmbBox.SelectedItem.ToString();
				foreach (ReferenceInfo refInfo in refInfoList)
				{
					// Keeps references with the voltage chosen in cmbBox, plus the "All.." item.
					if (refInfo.Voltage == voltageSelected || refInfo.Voltage == DEFAULT_ALL)
					{
						filteredRefInfo.Add(refInfo);
					}
				}
			}
			else if (currrentDrive == DRIVE_ATV31)
			{
				refInfoList = powerDependeciesDict31[selectedPower];
				if (cmbBox.SelectedItem.ToString() == DEFAULT_ALL)
				{
					return refInfoList;
				}
				string voltageSelected = cmbBox.SelectedItem.ToString();
				foreach (ReferenceInfo refInfo in refInfoList)
				{
					if (refInfo.Voltage == voltageSelected || refInfo.Voltage == DEFAULT_ALL)
					{
						filteredRefInfo.Add(refInfo);
					}
				}
			}

			// A count of one holds only "All..", so the unfiltered bucket is returned instead.
			if (filteredRefInfo.Count > 1)
			{
				return filteredRefInfo;
			}
			return refInfoList;
		}

		/// <summary>
		/// Restricts deserialization of the reference file to the reference mapping types
		/// </summary>
		private sealed class ReferenceMappingBinder : SerializationBinder
		{
			private const string LIST_PREFIX = "System.Collections.Generic.List`1[[";

			/// <summary>
			/// Returning null lets BinaryFormatter load the allowed type by its usual rules. Any
			/// other type throws SerializationException, which LoadReferenceDependancies turns into
			/// false.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (IsAllowedType(assemblyName, typeName))
				{
					return null;
				}
				throw new SerializationException("Unexpected type in reference file: " + typeName);
			}

			private static bool IsAllowedType(string assemblyName, string typeName)
			{
				// Types from this assembly must be in the ATV31TopologyPanel namespace and must
				// not be generic. From mscorlib, only string and List of an allowed element type
				// pass.
				string simpleName = new AssemblyName(assemblyName).Name;
				if (simpleName == typeof(ReferenceMappingBinder).Assembly.GetName().Name)
				{
					return typeName.StartsWith("ATV31TopologyPanel.", StringComparison.Ordinal) && !typeName.Contains("[[");
				}
				if (simpleName != "mscorlib")
				{
					return false;
				}
				if (typeName == "System.String")
				{
					return true;
				}
				if (typeName.StartsWith(LIST_PREFIX, StringComparison.Ordinal) && typeName.EndsWith("]]", StringComparison.Ordinal))
				{
					// The generic argument is extracted and checked recursively. For example,
					// "List`1[[System.String, mscorlib]]" yields the argument "System.String,
					// mscorlib", which splits at the first comma into type "System.String" and
					// assembly "mscorlib" and passes.
					string argument = typeName.Substring(LIST_PREFIX.Length, typeName.Length - LIST_PREFIX.Length - 2);
					int separator = argument.IndexOf(',');
					if (separator > 0)
					{
						return IsAllowedType(argument.Substring(separator + 1).Trim(), argument.Substring(0, separator));
					}
				}
				return false;
			}
		}
	}
}
