namespace CalteRix.Windows.MACUI
{
	/// <summary>
	/// This enum defines the different ways a border can be rendered
	/// around a MAC_Label object. The numeric values of this enumeration are
	/// synonymous with the BorderStyle enumeration.
	/// </summary>
	public enum MACBorderStyle
	{
		None = 0,
		/// <summary>
		/// Solid is 0x05, not 0x01: values are explicit, so keep them when reordering or adding
		/// members.
		/// </summary>
		Solid = 0x05,
		Dashed = 0x01,
		Dotted = 0x02,
		Inset = 0x03,
		Outset = 0x04,
		Adjust = 0x06,
		Bump = 0x07,
		Etched = 0x08,
		Flat = 0x09,
		Raised = 0x0a,
		RaisedInner = 0x0b,
		RaisedOuter = 0x0c,
		Sunken = 0x0d,
		SunkenInner = 0x0e,
		SunkenOuter = 0x0f
	}
}
