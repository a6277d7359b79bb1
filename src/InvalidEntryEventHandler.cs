namespace Quick_Diabete_2
{
	/// <summary>
	/// Handler of DatePicker.InvalidEntry: the text typed in the picker is not a date.
	/// </summary>
	public delegate void InvalidEntryEventHandler(object sender, InvalidEntryEventArgs e);
}
