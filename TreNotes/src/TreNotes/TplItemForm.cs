namespace TreNotes
{
	/// <summary>
	/// The item dialog on a template: the template's item attributes are edited in place, as
	/// ItemForm edits an existing item.
	/// </summary>
	class TplItemForm : ItemForm
	{
		public TplItemForm(TplItem Tpl, CommonData AppDataIn) : base(AppDataIn)
		{
			Setup(null, -1, Tpl);
			this.Text = "Template Item...";
		}
	}
}
