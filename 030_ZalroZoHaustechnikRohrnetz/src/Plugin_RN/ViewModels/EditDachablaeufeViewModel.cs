/*
 * Opens the property dialog, resolved from the component container, for each roof drain entity in
 * DachablaufList.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.ViewModels
{
    public class EditDachablaeufeViewModel
    {
        public IEnumerable<NestedEntity<Dachablauf>> DachablaufList { get; set; }

        public void EditDachablaeufe()
        {
            // The foreach consumes this parallel query on the calling thread, so the dialogs open
            // one at a time, but the order is not guaranteed to follow the list. A null
            // DachablaufList throws here.
            var iter = DachablaufList.Select(d=> d.Entity).AsParallel();
            foreach (var dachablauf in iter)
	        {
	            ComponentInterface.Instance.Resolve<IPropertyDialog>().EditObject(dachablauf, dachablauf.LocalizedEntityTypeName);
	        }
        }
    }
}
