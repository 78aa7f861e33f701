/*
 * Carries one selected object of any type as read-only event data, fixed at construction.
 */
using System;
using DCSInterfaces;

namespace Talrovel.SimulationBase
{
    public class SelectObjectEventArgs :EventArgs
    {
        object selectedObject;
        public object SelectedObject
        {
            get { return selectedObject; }
        }

        public SelectObjectEventArgs(object selectedObject)
        {
            this.selectedObject = selectedObject;
        }
    }
}
