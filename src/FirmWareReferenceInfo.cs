/*
 * Serializable holder that pairs firmware version and drive strings with a list of reference
 * entries, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace ATV31TopologyPanel
{
	[Serializable]
	public class FirmWareReferenceInfo
	{
		public FirmWareReferenceInfo()
		{
			ReferenceInfoCollection = new List<ReferenceInfo>();
		}

		public List<ReferenceInfo> ReferenceInfoCollection { get; set; }
		public string FirmWareVersion { get; set; }
        public string Drive { get; set; }
	}
}
