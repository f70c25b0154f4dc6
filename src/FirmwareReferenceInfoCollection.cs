namespace ATV31TopologyPanel
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Firmware Reference info mapping class
	/// </summary>
	[Serializable]
	public class FirmwareReferenceInfoCollection
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public FirmwareReferenceInfoCollection()
		{
			// Deserialization does not run this constructor, so a loaded object has whatever list
			// the file held.
			FirmWareReferenceInfoCollObj = new List<FirmWareReferenceInfo>();
		}
		/// <summary>
		/// List of firmware reference information
		/// </summary>
		public List<FirmWareReferenceInfo> FirmWareReferenceInfoCollObj
		{
			get;

			set;
		}

		/// <summary>
		/// Sets or Gets default selected firmware version
		/// </summary>
		public string DefaultSelectedFirmWare
		{
			get;
			set;
		}
	}
}
