/*
 * Adds an "Insert bitmap" menu command that places a raster image in the drawing with two mouse
 * double-clicks inside a cancelable dialog. While the left button is held, mouse moves draw
 * temporary graphics and update pixel lengths and an error count on the shared
 * InsertBitmapViewModel. The first double-click stores the start point. The second schedules
 * creation of the XData, the bitmap and the XRecord. Each scheduled step adds an undo entry to
 * scheduledActionsList, which the dialog's cancel path replays and its complete path inspects;
 * mouseCoordinates is written by the move handler and read by the double-click handler.
 */
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.CadEditor.ViewModels;
using ZalroZo.Engine.CoordinateSystems;
using ZalroZo.Engine.Enumerations;
using ZalroZo.Engine.Interfaces;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.Services;
using ZalroZo.Engine.ViewModels;
using ZalroZo.EntityModel.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;
using Teigha.Geometry;

namespace ZalroZo.CadEditor.Logic
{
    public class Plugin : PluginBase
    {
        #region methods

        #region public methods

        /// <summary>
        /// Builds the menu path Talrovel &gt; Edit &gt; Insert &gt; Insert bitmap and binds the
        /// whole insert workflow to that item's command.
        /// </summary>
        public override void OnLoadingPlugin()
        {
            var talrovelMenuTab = GetOrCreateMenuTab("Talrovel");
            talrovelMenuTab.GetOrCreateMenuGroup("Edit").GetOrCreateMenuGroup("Insert")
                .GetOrCreateMenuItem("Insert bitmap", command: new DelegateCommand<object>(obj =>
                {
                    // With no open document workspace there is nothing to insert into, so the
                    // command returns at once.
                    if (Application.DocumentWorkspace == null) return;
                    // Holds one entry per scheduled change, each with its undo delegate and an
                    // error text; all three dialog callbacks capture this same list.
                    var scheduledActionsList = new List<ScheduledActionParameterModel>();
                    // Starts at the active Z so the cursor point lies in the current working plane
                    // before any mouse move has been seen.
                    var mouseCoordinates = new Point3d(0.0, 0.0, CadServiceAdapter.GetActiveZ());

                    Dialog.ExecuteCancelableCommand(completeAction: () =>
                    {
                        // True when nothing was scheduled, otherwise true only if every entry
                        // carries an error text; for example, three entries with empty Error give
                        // a query count of 3 and the result false.
                        if (scheduledActionsList.Count == 0) return true;
                        var query = scheduledActionsList.Where(x => string.IsNullOrEmpty(x.Error)).ToList();
                        return query.Count == 0;
                    }, cancelAction: () =>
                    {
                        // Undoes only entries with null or empty Error; an entry marked with an
                        // error text is skipped, and the "NEW" entry, whose Error is null, is
                        // undone.
                        scheduledActionsList.ForEach(action =>
                        {
                            if (string.IsNullOrEmpty(action.Error))
                                action.CancelAction?.Invoke();
                        });

                    }, commandAction: (dataModel) =>
                    {
                        #region MouseDoubleClick

                        // Both event handlers below are registered on this DialogCreator and
                        // removed again in their own complete actions.
                        var dialogCreator = DialogCreator.Instance;

                        #region MouseMove
                        // Clears leftover undo entries so a rerun of the command action starts
                        // from an empty list.
                        scheduledActionsList.Clear();
                        dialogCreator.AddEventHandlerAndZoomWindow<MouseEventArgs>(EventType.MouseMove,
                            eventHandler: (sender, ex) =>
                            {

                                // The preview runs only while the left button is held; plain
                                // movement leaves the view model unchanged.
                                if (ex.LeftButton == MouseButtonState.Pressed)
                                {
                                    Dialog.ExecuteModalNonCancelableCommand(dialog =>
                                    {
                                        CadServiceAdapter.SetTemporaryGraphicsOnView(view =>
                                        {
                                            // Stores the cursor point that the double-click
                                            // handler later uses as the start point.
                                            mouseCoordinates = dialog.GetMousePoint3D();
                                            // dataModel is the InsertBitmapViewModel passed as
                                            // customViewModel at the end of the command setup.
                                            var insertBitmapViewModel = dataModel as InsertBitmapViewModel;
                                            var pixelStep = PointStep.Zero;
                                            var sizeInPixels = CadServiceAdapter.GetBitmapSizeInPixels(insertBitmapViewModel.PreviewImageSource);
                                            // The pixel matrix receives only the current cursor
                                            // point.
                                            var pointsList = new List<Point3d>{mouseCoordinates};

                                            // Before a start point exists, pixelStep stays Zero
                                            // and no view-model value is written.
                                            if (insertBitmapViewModel.IsStartPointSet)
                                            {
                                                // Stays 1 unless an axis swap below sets it; it is
                                                // doubled when passed to the matrix, so the default
                                                // argument is 2.
                                                var scale = 1.0;

                                                pixelStep = GeometryCalculator.GetPointSteps(
                                                    insertBitmapViewModel.StartPoint ?? new Point3d(),
                                                    insertBitmapViewModel.LengthMeterX, insertBitmapViewModel.LengthPixX,
                                                    insertBitmapViewModel.LengthMeterY, insertBitmapViewModel.LengthPixY);

                                                // Builds two corners of the rectangle. The x corner
                                                // takes the cursor X and the start Y, the y corner
                                                // takes the start X and the cursor Y, both at Z 0,
                                                // and all three points are converted to WCS.
                                                var startPointValue = CadServiceAdapter.ToWcsPoint(insertBitmapViewModel.StartPoint.Value);
                                                var xEndPointValue = CadServiceAdapter.ToWcsPoint(new Point3d(mouseCoordinates.X,
                                                    insertBitmapViewModel.StartPoint.Value.Y, 0));
                                                var yEndPointValue = CadServiceAdapter.ToWcsPoint(new Point3d(
                                                    insertBitmapViewModel.StartPoint.Value.X, mouseCoordinates.Y, 0));

                                                // Stays null when neither swap fires, which keeps
                                                // the angle at 0 and the scale at 1.
                                                bool? isYEndPointLess = null;
                                                // If the converted y corner lies left of the start,
                                                // the two corners trade places and the flag becomes
                                                // true.
                                                if (yEndPointValue.X < startPointValue.X)
                                                {
                                                    var temp = xEndPointValue;
                                                    xEndPointValue = yEndPointValue;
                                                    yEndPointValue = temp;

                                                    isYEndPointLess = true;
                                                }

                                                //because yEndPointValue axes directed from bottom to top
                                                if (yEndPointValue.Y > startPointValue.Y)
                                                {
                                                    // This swap can reverse the first one; it sets the
                                                    // flag to false, and any non-null value enables the
                                                    // angle and scale step.
                                                    var xEndPoint = xEndPointValue;
                                                    xEndPointValue = yEndPointValue;
                                                    yEndPointValue = xEndPoint;
                                                    isYEndPointLess = false;
                                                }

                                                // Vectors from the start point to each corner, used
                                                // for the rotation angle.
                                                var abValue = xEndPointValue - startPointValue;
                                                var acValue = yEndPointValue - startPointValue;
                                                var angleRAgidus = 0.0;
                                                if (isYEndPointLess != null)
                                                {
                                                    // The angle is 0 when either vector has a zero X or
                                                    // Y component. Scale is half the horizontal span:
                                                    // start X 10 and corner X 14 give 2, which is passed
                                                    // to the matrix as 4, the full span.
                                                    angleRAgidus = abValue.X == 0 || acValue.Y == 0
                                                        ? 0
                                                        : GeometryCalculator.CalculateAngleRadians(abValue, acValue);
                                                    scale = Math.Abs(xEndPointValue.X - startPointValue.X)/2;
                                                }


                                                var pixelMatrix = PixelMatrix.GetInstance(pointsList, pixelStep, insertBitmapViewModel.StartPoint.Value, scale * 2,
                                                    angleRAgidus);

                                                var resultPixelList = pixelMatrix.GetResultPixelsList();

                                                // One list entry per row, so yCount is the row
                                                // count; xCount comes from the first row and is 0
                                                // for an empty list.
                                                var yCount = resultPixelList.Count;
                                                var xCount = resultPixelList.FirstOrDefault()?.XLinePixelCount ?? 0;

                                                // Avoids dividing by zero. For example, an image 800
                                                // pixels wide with xCount 200 gives LengthPixX 4.
                                                if (xCount != 0 && yCount != 0)
                                                {
                                                    insertBitmapViewModel.LengthPixX = sizeInPixels.Value.X /xCount;
                                                    insertBitmapViewModel.LengthPixY = sizeInPixels.Value.Y / yCount;
                                                }
                                                // Total error count over all rows; it is 0 when the
                                                // list is empty.
                                                insertBitmapViewModel.NumberOfErrors = resultPixelList.Sum(x => x.Error);
                                            }
                                        }, dialog.TemporaryGraphicsHandler);
                                    });
                                }
                            },
                            completeAction: () =>
                            {
                                // Resetting to the origin matters because the first double-click
                                // treats an origin cursor point as no point picked.
                                dialogCreator.DeleteEventHandler(EventType.MouseMove);
                                mouseCoordinates = new Point3d();
                            }
                        );
                        #endregion MouseMove

                        dialogCreator.AddEventHandlerAndZoomWindow<MouseButtonEventArgs>(EventType.MouseDoubleClick,
                            eventHandler: (sender, ex) =>
                            {
                                // The body runs through BeginInvoke, so it reads mouseCoordinates
                                // when the deferred call executes.
                                ApplicationUtils.BeginInvoke(() =>
                                {
                                    // Hard cast, so it is null only when dataModel itself is null.
                                    var insertBitmapViewModel = (InsertBitmapViewModel)dataModel;
                                    if (insertBitmapViewModel == null) return;
                                    // A zero width or height cancels the whole dialog;
                                    // OpenBitmapFile sets both to 10.
                                    if (insertBitmapViewModel.BitmapHeightInMeter == 0 ||
                                        insertBitmapViewModel.BitmapWidthInMeter == 0)
                                    {
                                        dialogCreator.Cancel();
                                        return;
                                    }

                                    if (!insertBitmapViewModel.IsStartPointSet)
                                    {
                                        // The first double-click takes the cursor point as
                                        // StartPoint. If that point is still the origin,
                                        // IsStartPointSet stays false and the next double-click
                                        // tries again.
                                        if ((insertBitmapViewModel.StartPoint = mouseCoordinates).Value == new Point3d())
                                            return;
                                        insertBitmapViewModel.IsStartPointSet = true;
                                        insertBitmapViewModel.EndPoint = new Point3d();
                                    }
                                    else
                                    {
                                        // The second double-click schedules three steps in order:
                                        // XData, bitmap and XRecord. Each is followed by an undo
                                        // entry with empty Error, so the cancel path will run it.
                                        scheduledActionsList.Clear();
                                        CadServiceAdapter.GetXDataService().ScheduleCreateXData(dataModel.XDataModel);
                                        scheduledActionsList.Add(new ScheduledActionParameterModel
                                        {
                                            CancelAction = () =>
                                                CadServiceAdapter.GetXDataService().CancelCreateXData(dataModel.XDataModel),
                                            Error = ""
                                        });
                                        // Reads the whole image into memory; File.ReadAllBytes
                                        // throws if the file is gone.
                                        var bytes = File.ReadAllBytes(insertBitmapViewModel.FileName);
                                        // One step holding metres per pixel per axis, converted to
                                        // WCS; for example, LengthMeterX 10 and LengthPixX 4 give
                                        // DStepX 2.5.
                                        var list = new List<PointStep>
                                        {
                                            CadServiceAdapter.ToWcsPointStep(new PointStep
                                            {
                                                DStepX = insertBitmapViewModel.LengthMeterX /
                                                         insertBitmapViewModel.LengthPixX,
                                                DStepY = insertBitmapViewModel.LengthMeterY /
                                                         insertBitmapViewModel.LengthPixY
                                            })
                                        };
                                        // The bitmap is keyed by file name without directory, and
                                        // its undo entry uses the same name.
                                        CadServiceAdapter.GetRasterService()
                                            .ScheduleAddBitmap(Path.GetFileName(insertBitmapViewModel.FileName), bytes,
                                                (Point3d) insertBitmapViewModel.StartPoint, list);
                                        scheduledActionsList.Add(new ScheduledActionParameterModel
                                        {
                                            CancelAction = () =>
                                                CadServiceAdapter.GetRasterService()
                                                    .CancelAddBitmap(Path.GetFileName(insertBitmapViewModel.FileName)),
                                            Error = ""
                                        });
                                        CadServiceAdapter.GetXDataService()
                                            .ScheduleCreateXRecordObject(Path.GetFileName(insertBitmapViewModel.FileName),
                                                dataModel.XDataModel);
                                        scheduledActionsList.Add(new ScheduledActionParameterModel
                                        {
                                            CancelAction = () => CadServiceAdapter.GetXDataService()
                                                .CancelCreateXRecordObject(
                                                    Path.GetFileName(insertBitmapViewModel.FileName)),
                                            Error = ""
                                        });
                                        ExpressKey.Instance.ExecuteCommand(EventType.LayoutsAndScreenMenus);
                                        // Runs "NEW" only when the "QNEW" session setting is
                                        // selected. On success an undo entry with null Error is
                                        // added; on failure the most recently added entry gets an
                                        // error text, which removes it from the cancel path and
                                        // makes it count as failed in completeAction.
                                        if (SettingsService.IsNewSessionSettingsSelected("QNEW"))
                                        {
                                            CadServiceAdapter.ExecuteRegEntityCommand("NEW", args =>
                                            {
                                                if (args)
                                                    scheduledActionsList.Add(new ScheduledActionParameterModel
                                                    {
                                                        CancelAction = () =>
                                                            ExpressKey.Instance.ExecuteCommand(EventType.UndoCommand)
                                                    });
                                                else
                                                    scheduledActionsList.Last().Error =
                                                        "Error of add new file!";
                                            });
                                        }

                                        // Closes both the command dialog and the DialogCreator
                                        // after everything is scheduled.
                                        Dialog.Cancel();
                                        dialogCreator.Cancel();
                                    }
                                });
                            },
                            completeAction: () =>
                            {
                                // Removes the double-click handler when its session completes, as
                                // the move handler does for MouseMove.
                                dialogCreator.DeleteEventHandler(EventType.MouseDoubleClick);
                            }
                        );
                        #endregion MouseDoubleClick


                    }, commandName: "Insert Bitmap", customViewModel: new InsertBitmapViewModel());
                }));
        }

        #endregion public methods

        #endregion methods
    }
}
