using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Repositories;
using System;
using System.Runtime.CompilerServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    internal class AutoCadLineTypeRepository : LineTypeRepository
    {
        #region Properties

        internal AutoCadCompatibleApplication Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BaseApplication as AutoCadCompatibleApplication;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Activates the specified line type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateLineType(CadLineType lineType)
        {
        }

        /// <summary>
        /// Exists the line type.
        /// </summary>
        /// <param name="lineType">Type of the line.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLineType(CadLineType lineType)
        {
            return true;
        }

        /// <summary>
        /// Exists the line type.
        /// </summary>
        /// <param name="lineTypeID">The line type ID.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLineType(string lineTypeID)
        {
            return true;
        }

        /// <summary>
        /// Creates the default line types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateDefaultLineTypes()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDashedLineType(string lineTypeID)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDashDotLineType(string lineTypeID)
        {
        }

        #endregion // Methods
    }
}
