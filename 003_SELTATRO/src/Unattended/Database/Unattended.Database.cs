/*
 * Declares numbered enums for comparisons, prompt kinds, field data types, and camera direction
 * and authorization. Each member has an explicit value, so its number stays fixed when members are
 * reordered or added, which matters wherever these values are stored or sent as integers.
 */
namespace Unattended.Database {
	using System;
	using System.Collections.Generic;
	using RemObjects.SDK;
	using RemObjects.SDK.Types;
	using System.Xml.Serialization;
	using Microsoft.Win32;
	using System.Linq;
	
	
	public enum CompareType {
		
		Equal = 0,
		
		NotEqual = 1,
		
		GreaterThan = 2,
		
		LessThan = 3,
		
		GreaterThanOrEqualTo = 4,
		
		LessThanOrEqualTo = 5,
	}
	
	public enum PromptType {
		
		MainMenu = 0,
		
		AlphaKeyboard = 1,
		
		NumberKeyboard = 2,
		
		Gallery = 3,
		
		List = 4,
		
		Dialog = 5,
		
		AutoFill = 6,
		
		Lookup = 7,
		
		Scalar = 8,
		
		GetInput = 9,
		
		SetOutput = 10,
		
		ClearOutput = 11,
		
		Signature = 12,
		
		Compare = 13,

		/// <summary>
		/// Scales and Message follow Compare as 14 and 15, extending the sequence without
		/// renumbering the earlier kinds.
		/// </summary>
		Scales = 14,

		Message = 15
	}
	
	public enum FieldDataType {
		
		Unspecified = 0,
		
		String = 1,
		
		Double = 2,
		
		Integer = 3,
		
		DateTime = 4,
		
		Boolean = 5,
		
		Image = 6,
		
		Guid = 7,
	}
	
	public enum CameraDirection {
		
		All = 0,
		
		Inbound = 1,
		
		Incoming = 2,
		
		Outgoing = 3,
	}
	
	public enum CameraAuthorization {
		
		None = 0,
		
		Basic = 1,
		
		Digest = 2,
		
		Proprietary = 3,
		
		Ntlm = 4,
		
		Negotiate = 5,
	}
}
