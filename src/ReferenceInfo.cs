namespace ATV31TopologyPanel
{
	using System;

	/// <summary>
	/// ReferenceInfo class
	/// </summary>
	[Serializable]
	public class ReferenceInfo
	{
		/// <summary>
		/// Sets or Gets the reference interface property
		/// </summary>
		public string Reference { get; set; }

		/// <summary>
		/// Sets or Gets voltage property
		/// </summary>
		public string Voltage { get; set; }

		/// <summary>
		/// Sets or Gets power info property
		/// </summary>
		public string Power { get; set; }

		/// <summary>
		/// Overriding . Equals
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns>Object Equals Reference Info</returns>
		public override bool Equals(object obj)
		{
			// Equality is by Reference name only; Voltage and Power are ignored. An argument with
			// a null or empty Reference never matches. List.Contains and Insert checks depend on
			// this.
			ReferenceInfo refInfo = null;
			if (obj != null)
			{
				refInfo = obj as ReferenceInfo;
			}
			/*Category : Possible Null Reference return value
				* Reason : refInfo object is checked for reference before using it.
				*/
			return refInfo != null && !string.IsNullOrEmpty(refInfo.Reference) && string.Equals(Reference, refInfo.Reference);
		}
	}
}
