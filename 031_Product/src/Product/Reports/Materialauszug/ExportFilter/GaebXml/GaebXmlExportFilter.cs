/*
 * Writes a parts list to a GAEB XML file. ExportiereMaterialAuszug builds a tgGAEB tree with
 * header, project, currency and one bill of quantities, which holds a single "Installationen"
 * category, and then saves the tree. CreateItems and CreatetgItem turn each position into one
 * tgItem, drawing consecutive IDs and position numbers from counters kept in fields. The export
 * resets those counters and computes the position width before the helpers run, so the helpers
 * only give consistent numbers inside that call. The progress indicator advances once per
 * position.
 */
using System;
using System.Collections.Generic;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.Infos;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml
{
    public class GaebXmlExportFilter : ExportFilter
    {
        #region Private - Fields

        /// <summary>
        /// Supplies CompanyName and ProductName for the file header.
        /// </summary>
        private readonly IApplicationInfo _applicationInfo;
        private IProgressIndicator _progressIndicator;
        /// <summary>
        /// Next number for the "ID&lt;n&gt;" element ids; reset to 0 on each export, so the first
        /// id is ID0.
        /// </summary>
        private int _idCounter;
        /// <summary>
        /// Last issued item number; it is incremented before formatting, so the first item gets 1.
        /// </summary>
        private int _rNoPartCounter;
        /// <summary>
        /// Digit count of item numbers, shared by the item breakdown definition and
        /// GetAndIncrementRNoPart.
        /// </summary>
        private int _längePosition;

        #endregion Private - Fields

        #region Public - Methods

        public override void ExportiereMaterialAuszug(Stückliste stückliste, string fileName)
        {
            // The maximum equals the position count, which matches the one increment per position
            // in CreateItems.
            _progressIndicator.ProgressMaximum = stückliste.Positionen.Count;
            // Resetting both counters lets one instance run several exports, each numbering from
            // the start.
            _idCounter = 0;
            _rNoPartCounter = 0;

            // Date and Time both come from the local clock at export time.
            var gAEBInfo = new tgGAEBInfo
                {
                    Version = tgGAEBInfoVersion.Item31, 
                    VersDate = tgGAEBInfoVersDate.Item200912,
                    Date = DateTime.Now,
                    Time = DateTime.Now.ToLocalTime(), 
                    ProgSystem = _applicationInfo.CompanyName,
                    ProgName = _applicationInfo.ProductName
                };

            var gAEB = new tgGAEB
                {
                    GAEBInfo = gAEBInfo,
                    PrjInfo =
                        new tgPrjInfo { NamePrj = stückliste.Projektbezeichnung, LblPrj = stückliste.Projektbezeichnung },

                    Award = new tgAward
                        {
                            DP = tgAwardDP.Item81, 
                            AwardInfo =new tgAwardInfo {Cur = stückliste.WaehrungKurz, CurLbl = stückliste.WaehrungLang}
                        }
                };

            // This is the digit count of the highest item number, at least 2: 0 to 99 positions
            // give 2, and 100 positions give ceil(log10(101)) = 3. It must be set before the
            // initializer below, because CreateItems formats the item numbers with it.
            _längePosition = Math.Max((int)Math.Ceiling(Math.Log10(stückliste.Positionen.Count + 1)), 2);
            // Object initializers assign in written order, so the bill gets ID0, the category gets
            // ID1 and the items get ID2 onward.
            gAEB.Award.BoQ = new tgBoQ
                {
                    ID = GetAndIncrementId(),

                    BoQBody = new tgBoQBody
                        {
                            Items = new tgBoQCtgy[]
                                {
                                    new tgBoQCtgy
                                        {
                                            // The fixed category number "01" fits the level width
                                            // "2" declared in BoQBkdn below.
                                            LblTx = CreatetgMlText("Installationen"),
                                            RNoPart = "01",
                                            ID = GetAndIncrementId(),
                                            BoQBody = new tgBoQBody
                                                {
                                                    Items = new[]
                                                        {
                                                            new tgItemlist
                                                                {
                                                                    Items = CreateItems(stückliste)
                                                                }
                                                        }
                                                }
                                        }
                                }
                        },

                    BoQInfo = new tgBoQInfo
                        {
                            Name = "Aufbau",
                            LblBoQ = "Leistungsverzeichnis",
                            OutlCompl = tgBoQInfoOutlCompl.AllTxt,
                            BoQBkdn = new[]
                                {
                                    new tgBoQBkdn
                                        {
                                            // Both widths must match the RNoPart strings actually
                                            // written: "01" for the category and _längePosition
                                            // digits for the items.
                                            Type = tgBoQBkdnType.BoQLevel,
                                            LblBoQBkdn = "Titel",
                                            Length = "2",
                                            Num = tgYesNo.Yes
                                        },
                                    new tgBoQBkdn
                                        {
                                            Type = tgBoQBkdnType.Item,
                                            LblBoQBkdn = "Position",
                                            Length = _längePosition.ToString(),
                                            Num = tgYesNo.Yes
                                        }
                                }
                        }
                };

            // Serializes the tree and writes it to fileName through FileInfo.CreateText, which
            // creates or overwrites the file.
            gAEB.SaveToFile(fileName);
        }

        /// <summary>
        /// Passes "GAEBXML" as the filter name; both dependencies are stored unchecked and used on
        /// every export.
        /// </summary>
        public GaebXmlExportFilter(IProgressIndicator progressIndicator, IApplicationInfo applicationInfo)
            : base("GAEBXML")
        {
            _applicationInfo = applicationInfo;
            _progressIndicator = progressIndicator;
        }

        #endregion Public - Methods

        #region Private - Methods

        private tgFText CreatetgFText(string text)
        {
            // The whole text goes into one span inside one paragraph, without splitting it into
            // lines.
            var fTextParagraph = new tgp { Items = CreatetgSpan(text) };
            // ItemsElementName runs parallel to Items and tags the single entry as a p element for
            // the serializer.
            return new tgFText { Items = new[] { fTextParagraph }, ItemsElementName = new[] { ItemsChoiceType.p } };
        }

        private tgMLText CreatetgMlText(string text)
        {
            var mlTextParagraph = new tgpMLText { Items = CreatetgSpan(text) };
            return new tgMLText { Items =new[] {mlTextParagraph}};
        }

        private static tgspan[] CreatetgSpan(string text)
        {
            return new[] { new tgspan { Value = text } };
        }

        private tgItem CreatetgItem(StücklistenPosition stücklistenPosition)
        {
            // The long text becomes the item's detail text and the short text its outline text.
            var description = new tgDescription
                {
                    Item1 = new tgCompleteText
                        {
                            DetailTxt = new[]
                                {
                                    CreatetgFText(stücklistenPosition.Langtext)
                                },
                            OutlineText = new tgOutlineText
                                {
                                    OutlTxt = new[] { CreatetgMlText(stücklistenPosition.Kurztext) }
                                }
                        }
                };
            // The quantity is written as decimal; the cast from double throws OverflowException
            // for NaN, infinity or values beyond decimal range.
            return new tgItem
                {
                    QU = stücklistenPosition.MengenEinheit,
                    Items = new object[]
                        {
                            (decimal)stücklistenPosition.Menge
                        },
                    RNoPart = GetAndIncrementRNoPart(),
                    ID = GetAndIncrementId(),
                    Description = description
                };
        }

        private string GetAndIncrementRNoPart()
        {
            _rNoPartCounter++;
            // Zero-pads to _längePosition digits: a width of 3 builds the format "D3", so the
            // seventh item yields "007".
            return _rNoPartCounter.ToString(string.Format("D{0:D}", _längePosition));
        }


        private string GetAndIncrementId()
        {
            // Post-increment returns the current value and then advances, so the first call gives
            // "ID0".
            return string.Format("ID{0:d}", _idCounter++);
        }

        private tgItem[] CreateItems(Stückliste stückliste)
        {
            var items = new List<tgItem>();
            foreach (StücklistenPosition stücklistenPosition in stückliste.Positionen)
            {
                items.Add(CreatetgItem(stücklistenPosition));
                // Advanced after each item, so the indicator reaches its maximum when the last
                // position is written.
                _progressIndicator.ProgressValue++;
            }
            return items.ToArray();
        }

        #endregion Private - Methods
    }
}
