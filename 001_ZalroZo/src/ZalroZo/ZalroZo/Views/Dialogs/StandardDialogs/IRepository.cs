/*
 * Covariant, file-backed source of items that can also persist its changes.
 */
#region

using System.Collections.Generic;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs
{
	public interface IRepository<out TData>
	{
		IEnumerable<TData> GetAll();
		void SaveChanges();
		string FileName { get; set; }
		bool IsEditable { get; }
	}
}
