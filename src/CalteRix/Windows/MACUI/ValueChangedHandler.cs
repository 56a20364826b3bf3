namespace CalteRix.Windows.MACUI
{
	/// <summary>
	/// Handler for a change of the track bar value.
	/// </summary>
	public delegate void ValueChangedHandler(object sender, decimal value);
}
