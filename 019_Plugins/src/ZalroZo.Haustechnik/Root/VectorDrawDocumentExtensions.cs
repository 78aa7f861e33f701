using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    ///<summary>
    ///Die Haustechnik einer Zeichnung des internen CAD (die Zeichnung liegt in ZalroZo.CadApi, das die Haustechnik nicht
    ///kennt).
    ///</summary>
    public static class VectorDrawDocumentExtensions
    {
        private static readonly ConditionalWeakTable<VectorDrawDocument, HaustechnikToolbarViewModel> _haustechnik =
            new ConditionalWeakTable<VectorDrawDocument, HaustechnikToolbarViewModel>();

        extension(VectorDrawDocument document)
        {
            ///<summary>
            ///Die Haustechnik, in die die Zeichnung übernommen wird: die für sie gesetzte, sonst die der Anwendung.
            ///</summary>
            public HaustechnikToolbarViewModel Haustechnik
            {
                get
                {
                    HaustechnikToolbarViewModel haustechnik;
                    return _haustechnik.TryGetValue(document, out haustechnik) ? haustechnik : ComponentInterface.Instance.Resolve<HaustechnikToolbarViewModel>();
                }
                set
                {
                    _haustechnik.Remove(document);
                    _haustechnik.Add(document, value);
                }
            }

            ///<summary>
            ///Die Layer der Geschosse nach ihrem logischen Layer: die Layer der Haustechnik, deren Id ein logischer Layer
            ///ist (z.B. "GeschossRahmenGsw").
            ///</summary>
            public IDictionary<TalrovelLayerId, CadLayer> GeschossLayerDic
            {
                get
                {
                    return document.Haustechnik.Layer.Where(layer => Enum.IsDefined(typeof(TalrovelLayerId), layer.Id))
                        .ToDictionary(layer => (TalrovelLayerId)Enum.Parse(typeof(TalrovelLayerId), layer.Id), layer => layer);
                }
            }
        }
    }
}
