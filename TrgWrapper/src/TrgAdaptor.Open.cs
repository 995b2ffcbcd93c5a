public partial class TrgAdaptor
{
	/// <summary>
	/// Opens the trace link for Code; Close hands the id back.
	/// </summary>
	public void Open()
	{
		id = Module1.TrgNetOpen(code);
		isOpen = id >= 0;
	}
}
