/*
 * Models flushing units, each grouping flowpaths and holding single and full flushing volumes and
 * times, plus a list that totals them. A unit's Volume and FlushingTime choose the single or full
 * value according to the FlushingType of the ForceFlowBase reached through its owning list, and
 * give 0 for any other type. Units made through FlushingObjectList.CreateObject are linked to that
 * list and added to it. The list sums volumes, times and current progress across its units and
 * raises a warning for each unit whose flushing time exceeds the configured maximum.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Talrovel.SimulationBase.Properties;
using Talrovel.SimulationBase.Pumps.Pumps;

namespace Talrovel.SimulationBase.Symbols
{
    public class FlushingObject
    {
        /// <summary>
        /// Owning list. Volume and FlushingTime go through it to read the flushing type, so they
        /// need it set, which only the list-taking constructor does.
        /// </summary>
        internal FlushingObjectList list;

        internal FlushingObject(FlushingObjectList list)
        {
            this.list = list;
        }

        /// <summary>
        /// Creates a unit holding one flowpath without linking it to a list.
        /// </summary>
        internal FlushingObject(Flowpath fp)
        {
            this.flowpathes.Add(fp);
        }

        /// <summary>
        /// Joins the flowpath IDs, each followed by "; ". IDs 3 and 7 give "3; 7; ", and no
        /// flowpaths give an empty string.
        /// </summary>
        public string IDs
        {
            get
            {
                string txt = string.Empty;
                foreach (Flowpath fp in this.flowpathes)
                {
                    txt += string.Format("{0}; ", fp.ID);
                }
                return txt;
            }
        }

        private AnimationState animationState;

        internal AnimationState AnimationState
        {
            get { return animationState; }
            set { animationState = value; }
        }

        private double currentTime;

        internal double CurrentTime
        {
            get { return currentTime; }
            set { currentTime = value; }
        }

        private FlowPathList flowpathes = new FlowPathList();
        public FlowPathList Flowpathes
        {
            get { return flowpathes; }
        }

        /// <summary>
        /// Full volume or single volume depending on the list's flushing type; any other type
        /// yields 0.
        /// </summary>
        public double Volume
        {
            get
            {
                if (this.list.forceflowbase.FlushingType == FlushingType.Single)
                {
                    return singleVolume;
                }
                else if (this.list.forceflowbase.FlushingType == FlushingType.Full)
                {
                    return fullVolume;
                }
                else
                {
                    return 0;
                }
            }
        }

        private double singleVolume;

        public double SingleVolume
        {
            get { return singleVolume; }
            set { singleVolume = value; } 
        }

        private double fullVolume;

        public double FullVolume
        {
            get { return fullVolume; }
            set { fullVolume = value; } 
        }

        private double vs;

        /// <summary>
        /// Flow rate; CurrentVolume multiplies it by CurrentTime.
        /// </summary>
        public double Vs
        {
            get { return vs; }
            set { vs = value; }
        }

        /// <summary>
        /// Picks the time the same way Volume picks the volume, with 0 for other flushing types.
        /// </summary>
        public double FlushingTime
        {
            get
            {
                if (this.list.forceflowbase.FlushingType == FlushingType.Single)
                {
                    return singleFlushingTime;
                }
                else if (this.list.forceflowbase.FlushingType == FlushingType.Full)
                {
                    return fullFlushingTime;
                }
                else
                {
                    return 0;
                }
            }
        }

        private double singleFlushingTime;

        public double SingleFlushingTime
        {
            get { return singleFlushingTime; }
            set { singleFlushingTime = value; }
        }

        private double fullFlushingTime;

        public double FullFlushingTime
        {
            get { return fullFlushingTime; }
            set { fullFlushingTime = value; }
        }

        /// <summary>
        /// Volume flushed so far, for example Vs 2 times CurrentTime 30 gives 60.
        /// </summary>
        public double CurrentVolume
        {
            get { return vs * currentTime; }
        }
    }

    public class FlushingObjectList : List<FlushingObject>
    {
        internal ForceFlowBase forceflowbase;

        public FlushingObjectList(ForceFlowBase forceflowbase)
        {
            this.forceflowbase = forceflowbase;
        }

        /// <summary>
        /// The new unit is tied to this list, so its Volume and FlushingTime can read the list's
        /// flushing type.
        /// </summary>
        public FlushingObject CreateObject()
        {
            FlushingObject flObj = new FlushingObject(this);
            this.Add(flObj);
            return flObj;
        }

        /// <summary>
        /// Under Full it sums each unit's Volume, which is its full volume; under Single it sums
        /// SingleVolume; any other type totals 0.
        /// </summary>
        public double Volume
        {
            get
            {
                double Volume = 0;
                foreach (FlushingObject fo in this)
                {
                    if (this.forceflowbase.FlushingType == FlushingType.Full)
                    {
                        Volume += fo.Volume;
                    }
                    if (this.forceflowbase.FlushingType == FlushingType.Single)
                    {
                        Volume += fo.SingleVolume;

                    }
                }
                return Volume;
            }
        }

        /// <summary>
        /// Sums each unit's flushed volume so far; the local is named time but it holds volume.
        /// </summary>
        public double CurrentVolume
        {
            get
            {
                double time = 0;
                foreach (FlushingObject fo in this)
                {
                    time += fo.CurrentVolume;
                }
                return time;
            }
        }

        /// <summary>
        /// Sums the times for the active flushing type, skipping infinite or NaN values so that one
        /// unusable unit does not spoil the total.
        /// </summary>
        public double FlushingTime
        {
            get
            {
                double time = 0;
                foreach (FlushingObject fo in this)
                {
                    if (this.forceflowbase.FlushingType == FlushingType.Full && !double.IsInfinity(fo.FlushingTime) && !double.IsNaN(fo.FlushingTime))
                    {
                        time += fo.FlushingTime;
                    }
                    if (this.forceflowbase.FlushingType == FlushingType.Single && !double.IsInfinity(fo.SingleFlushingTime) && !double.IsNaN(fo.SingleFlushingTime))
                    {
                        time += fo.SingleFlushingTime;

                    }
                }
                return time;
            }
        }

        public double CurrentTime
        {
            get
            {
                double time = 0;
                foreach (FlushingObject fo in this)
                {
                    time += fo.CurrentTime;
                }
                return time;
            }
        }

        /// <summary>
        /// Builds a new list on each read, with one warning per unit whose flushing time is over
        /// Data.MaxFlushingtime. Both times are formatted through TimeConverter for the message.
        /// </summary>
        public DCSMessageList Messages
        {
            get
            {
                DCSMessageList list = new DCSMessageList();

                foreach (FlushingObject fo in this)
                {
                    if (fo.FlushingTime > this.forceflowbase.Data.MaxFlushingtime)
                    {
                        list.Add(new DCSMessage(fo,
                            DCSMsgType.Warning, 
                            string.Format(Resources.FlushingObject_Message_FlushingTime, TimeConverter.ConvertToString(fo.FlushingTime), TimeConverter.ConvertToString(this.forceflowbase.Data.MaxFlushingtime)), 
                            @"ForceFlow/Messages/longFushingTime.htm"));
                    }
                }

                return list;
            }
        }
    }
}
