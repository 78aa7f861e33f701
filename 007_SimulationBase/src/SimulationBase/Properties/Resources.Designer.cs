namespace Talrovel.SimulationBase.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Talrovel.SimulationBase.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Arrow_L
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Arrow_R
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Arrow_T
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Boiler_ChangeLog
        {
            get
            {
                return ResourceManager.GetString("Boiler_ChangeLog", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_Done
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_Done", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_HighTemp
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_HighTemp", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_MinTemp
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_MinTemp", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_NoDisinfection
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_NoDisinfection", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_PumpCurve
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_PumpCurve", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_PumpPressure
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_PumpPressure", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_PumpsHighSpeed
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_PumpsHighSpeed", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_SetBoilerTemp
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_SetBoilerTemp", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_SetTemp
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_SetTemp", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_SimStart
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_SimStart", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_State
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_State", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_Title
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_Title", resourceCulture);
            }
        }

        internal static string Boiler_Disinfect_UserCancel
        {
            get
            {
                return ResourceManager.GetString("Boiler_Disinfect_UserCancel", resourceCulture);
            }
        }

        internal static string Boiler_Message_MultiPumps
        {
            get
            {
                return ResourceManager.GetString("Boiler_Message_MultiPumps", resourceCulture);
            }
        }

        internal static string Boiler_Message_NoPump
        {
            get
            {
                return ResourceManager.GetString("Boiler_Message_NoPump", resourceCulture);
            }
        }

        internal static string Boiler_Print_Boiler
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_Boiler", resourceCulture);
            }
        }

        internal static string Boiler_Print_FlowPathes
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_FlowPathes", resourceCulture);
            }
        }

        internal static string Boiler_Print_Pumps
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_Pumps", resourceCulture);
            }
        }

        internal static string Boiler_Print_Sections
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_Sections", resourceCulture);
            }
        }

        internal static string Boiler_Print_staticValves
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_staticValves", resourceCulture);
            }
        }

        internal static string Boiler_Print_thermValves
        {
            get
            {
                return ResourceManager.GetString("Boiler_Print_thermValves", resourceCulture);
            }
        }

        internal static string Boiler_ToString
        {
            get
            {
                return ResourceManager.GetString("Boiler_ToString", resourceCulture);
            }
        }

        internal static string BranchPictureCreator_Lenght
        {
            get
            {
                return ResourceManager.GetString("BranchPictureCreator_Lenght", resourceCulture);
            }
        }

        internal static string BranchPictureCreator_Pressure
        {
            get
            {
                return ResourceManager.GetString("BranchPictureCreator_Pressure", resourceCulture);
            }
        }

        internal static string BranchPictureCreatore_Title
        {
            get
            {
                return ResourceManager.GetString("BranchPictureCreatore_Title", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Bypass
        {
            get
            {
                object obj = ResourceManager.GetObject("Bypass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Consumer_ToString
        {
            get
            {
                return ResourceManager.GetString("Consumer_ToString", resourceCulture);
            }
        }

        internal static string DBObjects_ValveCompiler_Error
        {
            get
            {
                return ResourceManager.GetString("DBObjects_ValveCompiler_Error", resourceCulture);
            }
        }

        internal static string DCSAttention
        {
            get
            {
                return ResourceManager.GetString("DCSAttention", resourceCulture);
            }
        }

        internal static string DCSBranchTempPictureCreator_Length
        {
            get
            {
                return ResourceManager.GetString("DCSBranchTempPictureCreator_Length", resourceCulture);
            }
        }

        internal static string DCSBranchTempPictureCreator_Temp
        {
            get
            {
                return ResourceManager.GetString("DCSBranchTempPictureCreator_Temp", resourceCulture);
            }
        }

        internal static string DCSBranchTempPictureCreator_Title
        {
            get
            {
                return ResourceManager.GetString("DCSBranchTempPictureCreator_Title", resourceCulture);
            }
        }

        internal static string DCSData_ChangeLog
        {
            get
            {
                return ResourceManager.GetString("DCSData_ChangeLog", resourceCulture);
            }
        }

        internal static string DCSData_ChangeLog_Speed
        {
            get
            {
                return ResourceManager.GetString("DCSData_ChangeLog_Speed", resourceCulture);
            }
        }

        internal static string DCSData_ChangeLog_TempDif
        {
            get
            {
                return ResourceManager.GetString("DCSData_ChangeLog_TempDif", resourceCulture);
            }
        }

        internal static string DCSData_ChangeLog_ZetaTWW
        {
            get
            {
                return ResourceManager.GetString("DCSData_ChangeLog_ZetaTWW", resourceCulture);
            }
        }

        internal static string DCSData_ChangeLog_ZetaTWZ
        {
            get
            {
                return ResourceManager.GetString("DCSData_ChangeLog_ZetaTWZ", resourceCulture);
            }
        }

        internal static string DCSData_FileVersionError
        {
            get
            {
                return ResourceManager.GetString("DCSData_FileVersionError", resourceCulture);
            }
        }

        internal static string DCSData_State_Boiler_Summary
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Boiler_Summary", resourceCulture);
            }
        }

        internal static string DCSData_State_Boiler_Title
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Boiler_Title", resourceCulture);
            }
        }

        internal static string DCSData_State_Overview
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Overview", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Power
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Power", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Power_NotAvailable
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Power_NotAvailable", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Title
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Title", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Work
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Work", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Work_NotAvailable
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Work_NotAvailable", resourceCulture);
            }
        }

        internal static string DCSData_State_Pumps_Work_Title
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Pumps_Work_Title", resourceCulture);
            }
        }

        internal static string DCSData_State_Summary
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Summary", resourceCulture);
            }
        }

        internal static string DCSData_State_Title
        {
            get
            {
                return ResourceManager.GetString("DCSData_State_Title", resourceCulture);
            }
        }

        internal static string DCSFlowSplitterDetailView_SectionData
        {
            get
            {
                return ResourceManager.GetString("DCSFlowSplitterDetailView_SectionData", resourceCulture);
            }
        }

        internal static string DCSFlowSplitterDetailView_SplitterData
        {
            get
            {
                return ResourceManager.GetString("DCSFlowSplitterDetailView_SplitterData", resourceCulture);
            }
        }

        internal static string DCSFlpPictureCreator_Lenght
        {
            get
            {
                return ResourceManager.GetString("DCSFlpPictureCreator_Lenght", resourceCulture);
            }
        }

        internal static string DCSFlpPictureCreator_Temp
        {
            get
            {
                return ResourceManager.GetString("DCSFlpPictureCreator_Temp", resourceCulture);
            }
        }

        internal static string DCSFlpPictureCreator_Title
        {
            get
            {
                return ResourceManager.GetString("DCSFlpPictureCreator_Title", resourceCulture);
            }
        }

        internal static string DCSFlpPictureCreator_Title_Pressure
        {
            get
            {
                return ResourceManager.GetString("DCSFlpPictureCreator_Title_Pressure", resourceCulture);
            }
        }

        internal static string DCSFlpPictureCreatore_Pressure
        {
            get
            {
                return ResourceManager.GetString("DCSFlpPictureCreatore_Pressure", resourceCulture);
            }
        }

        internal static string DCSInlinerPictureCreator_InlinerNotAvailable
        {
            get
            {
                return ResourceManager.GetString("DCSInlinerPictureCreator_InlinerNotAvailable", resourceCulture);
            }
        }

        internal static string DCSInlinerPictureCreator_Lenght
        {
            get
            {
                return ResourceManager.GetString("DCSInlinerPictureCreator_Lenght", resourceCulture);
            }
        }

        internal static string DCSInlinerPictureCreator_Temp
        {
            get
            {
                return ResourceManager.GetString("DCSInlinerPictureCreator_Temp", resourceCulture);
            }
        }

        internal static string DCSInlinerPictureCreator_Title
        {
            get
            {
                return ResourceManager.GetString("DCSInlinerPictureCreator_Title", resourceCulture);
            }
        }

        internal static string DCSNETView_Boiler
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Boiler", resourceCulture);
            }
        }

        internal static string DCSNETView_Flowpathes
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Flowpathes", resourceCulture);
            }
        }

        internal static string DCSNETView_Pressure
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Pressure", resourceCulture);
            }
        }

        internal static string DCSNETView_Pumps
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Pumps", resourceCulture);
            }
        }

        internal static string DCSNETView_SplitterButton
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_SplitterButton", resourceCulture);
            }
        }

        internal static string DCSNETView_Valves
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Valves", resourceCulture);
            }
        }

        internal static string DCSNETView_Volume
        {
            get
            {
                return ResourceManager.GetString("DCSNETView_Volume", resourceCulture);
            }
        }

        internal static string DCSPumpPictureCreator_Pressure
        {
            get
            {
                return ResourceManager.GetString("DCSPumpPictureCreator_Pressure", resourceCulture);
            }
        }

        internal static string DCSPumpPictureCreator_Volume
        {
            get
            {
                return ResourceManager.GetString("DCSPumpPictureCreator_Volume", resourceCulture);
            }
        }

        internal static string DCSResetItem
        {
            get
            {
                return ResourceManager.GetString("DCSResetItem", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_Deactive
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_Deactive", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_KV
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_KV", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_PV
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_PV", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_Title
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_Title", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_TV_kv
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_TV_kv", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_TV_Temp
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_TV_Temp", resourceCulture);
            }
        }

        internal static string DCSValvePictureCreator_TV_Title
        {
            get
            {
                return ResourceManager.GetString("DCSValvePictureCreator_TV_Title", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap disinfect
        {
            get
            {
                object obj = ResourceManager.GetObject("disinfect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DlgFlushingValve_WithoutChoke
        {
            get
            {
                return ResourceManager.GetString("DlgFlushingValve_WithoutChoke", resourceCulture);
            }
        }

        internal static string DlgGlobalValveAdjustment_InvalidValue
        {
            get
            {
                return ResourceManager.GetString("DlgGlobalValveAdjustment_InvalidValue", resourceCulture);
            }
        }

        internal static string DlgGlobalValveAdjustment_OutOfRange
        {
            get
            {
                return ResourceManager.GetString("DlgGlobalValveAdjustment_OutOfRange", resourceCulture);
            }
        }

        internal static string DlgPump_Controlled
        {
            get
            {
                return ResourceManager.GetString("DlgPump_Controlled", resourceCulture);
            }
        }

        internal static string DlgPump_Talrovel
        {
            get
            {
                return ResourceManager.GetString("DlgPump_Talrovel", resourceCulture);
            }
        }

        internal static string DlgPump_Neutral
        {
            get
            {
                return ResourceManager.GetString("DlgPump_Neutral", resourceCulture);
            }
        }

        internal static string DlgPump_Pumps
        {
            get
            {
                return ResourceManager.GetString("DlgPump_Pumps", resourceCulture);
            }
        }

        internal static string DlgPump_Uncontrolled
        {
            get
            {
                return ResourceManager.GetString("DlgPump_Uncontrolled", resourceCulture);
            }
        }

        internal static string DlgValve_StaticValve_Setting
        {
            get
            {
                return ResourceManager.GetString("DlgValve_StaticValve_Setting", resourceCulture);
            }
        }

        internal static string DlgValve_ThermValve_Setting
        {
            get
            {
                return ResourceManager.GetString("DlgValve_ThermValve_Setting", resourceCulture);
            }
        }

        internal static string Flowpath_ToString1
        {
            get
            {
                return ResourceManager.GetString("Flowpath_ToString1", resourceCulture);
            }
        }

        internal static string Flowpath_ToString2
        {
            get
            {
                return ResourceManager.GetString("Flowpath_ToString2", resourceCulture);
            }
        }

        internal static string FlushingObject_Message_FlushingTime
        {
            get
            {
                return ResourceManager.GetString("FlushingObject_Message_FlushingTime", resourceCulture);
            }
        }

        internal static string FlushingObjectBox_Flowpathes
        {
            get
            {
                return ResourceManager.GetString("FlushingObjectBox_Flowpathes", resourceCulture);
            }
        }

        internal static string FlushingObjectBox_Time
        {
            get
            {
                return ResourceManager.GetString("FlushingObjectBox_Time", resourceCulture);
            }
        }

        internal static string FlushingObjectBox_Volume
        {
            get
            {
                return ResourceManager.GetString("FlushingObjectBox_Volume", resourceCulture);
            }
        }

        internal static string FlushingObjectBox_VolumetricFlow
        {
            get
            {
                return ResourceManager.GetString("FlushingObjectBox_VolumetricFlow", resourceCulture);
            }
        }

        internal static string FlushingProtokol_complete
        {
            get
            {
                return ResourceManager.GetString("FlushingProtokol_complete", resourceCulture);
            }
        }

        internal static string FlushingProtokol_single
        {
            get
            {
                return ResourceManager.GetString("FlushingProtokol_single", resourceCulture);
            }
        }

        internal static string FlushingSwitchValve_ToString
        {
            get
            {
                return ResourceManager.GetString("FlushingSwitchValve_ToString", resourceCulture);
            }
        }

        internal static string FlushingValve_Description_WithChoke
        {
            get
            {
                return ResourceManager.GetString("FlushingValve_Description_WithChoke", resourceCulture);
            }
        }

        internal static string FlushingValve_Description_WithoutChoke
        {
            get
            {
                return ResourceManager.GetString("FlushingValve_Description_WithoutChoke", resourceCulture);
            }
        }

        internal static string FlushingValve_Exception_NotFound
        {
            get
            {
                return ResourceManager.GetString("FlushingValve_Exception_NotFound", resourceCulture);
            }
        }

        internal static string FlushingValve_ToString
        {
            get
            {
                return ResourceManager.GetString("FlushingValve_ToString", resourceCulture);
            }
        }

        internal static string FlushingValvePictureCreator_Consumer
        {
            get
            {
                return ResourceManager.GetString("FlushingValvePictureCreator_Consumer", resourceCulture);
            }
        }

        internal static string FlushingValvePictureCreator_FlushingValve
        {
            get
            {
                return ResourceManager.GetString("FlushingValvePictureCreator_FlushingValve", resourceCulture);
            }
        }

        internal static string FlushingValvePictureCreator_Pressure
        {
            get
            {
                return ResourceManager.GetString("FlushingValvePictureCreator_Pressure", resourceCulture);
            }
        }

        internal static string FlushingValvePictureCreator_VolumetricFlow
        {
            get
            {
                return ResourceManager.GetString("FlushingValvePictureCreator_VolumetricFlow", resourceCulture);
            }
        }

        internal static string ForceFlowBase_ConsumerSplitterBehindSplitter
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBase_ConsumerSplitterBehindSplitter", resourceCulture);
            }
        }

        internal static string ForceFlowBase_Print_completely
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBase_Print_completely", resourceCulture);
            }
        }

        internal static string ForceFlowBase_Print_Flushinginterval
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBase_Print_Flushinginterval", resourceCulture);
            }
        }

        internal static string ForceFlowBase_Print_Flushingvalves
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBase_Print_Flushingvalves", resourceCulture);
            }
        }

        internal static string ForceFlowBase_Print_single
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBase_Print_single", resourceCulture);
            }
        }

        internal static string ForceFlowBranch_Exception_NotFound
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranch_Exception_NotFound", resourceCulture);
            }
        }

        internal static string ForceFlowBranch_ToString
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranch_ToString", resourceCulture);
            }
        }

        internal static string ForceFlowBranchPictureCreator_Pressure
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranchPictureCreator_Pressure", resourceCulture);
            }
        }

        internal static string ForceFlowBranchPictureCreator_PressureDiff
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranchPictureCreator_PressureDiff", resourceCulture);
            }
        }

        internal static string ForceFlowBranchPictureCreator_PressureLoss
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranchPictureCreator_PressureLoss", resourceCulture);
            }
        }

        internal static string ForceFlowBranchPictureCreator_VolumetricFlow
        {
            get
            {
                return ResourceManager.GetString("ForceFlowBranchPictureCreator_VolumetricFlow", resourceCulture);
            }
        }

        internal static string ForceFlowView_Consumer
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Consumer", resourceCulture);
            }
        }

        internal static string ForceFlowView_ConsumerValves
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_ConsumerValves", resourceCulture);
            }
        }

        internal static string ForceFlowView_Flowpath
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Flowpath", resourceCulture);
            }
        }

        internal static string ForceFlowView_FlowpathData
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_FlowpathData", resourceCulture);
            }
        }

        internal static string ForceFlowView_Flowpathes
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Flowpathes", resourceCulture);
            }
        }

        internal static string ForceFlowView_FlushingUnit
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_FlushingUnit", resourceCulture);
            }
        }

        internal static string ForceFlowView_Splitter
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Splitter", resourceCulture);
            }
        }

        internal static string ForceFlowView_Valve
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Valve", resourceCulture);
            }
        }

        internal static string ForceFlowView_Valves
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Valves", resourceCulture);
            }
        }

        internal static string ForceFlowView_Volume
        {
            get
            {
                return ResourceManager.GetString("ForceFlowView_Volume", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Telviro
        {
            get
            {
                object obj = ResourceManager.GetObject("Telviro", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string PictureCreator_NoData
        {
            get
            {
                return ResourceManager.GetString("PictureCreator_NoData", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Print
        {
            get
            {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Pump_ChangeLog1
        {
            get
            {
                return ResourceManager.GetString("Pump_ChangeLog1", resourceCulture);
            }
        }

        internal static string Pump_ChangeLog2
        {
            get
            {
                return ResourceManager.GetString("Pump_ChangeLog2", resourceCulture);
            }
        }

        internal static string Pump_Message_Invalid
        {
            get
            {
                return ResourceManager.GetString("Pump_Message_Invalid", resourceCulture);
            }
        }

        internal static string Pump_Message_InvalidName
        {
            get
            {
                return ResourceManager.GetString("Pump_Message_InvalidName", resourceCulture);
            }
        }

        internal static string Pump_Message_OutOfRange
        {
            get
            {
                return ResourceManager.GetString("Pump_Message_OutOfRange", resourceCulture);
            }
        }

        internal static string Pump_ToString1
        {
            get
            {
                return ResourceManager.GetString("Pump_ToString1", resourceCulture);
            }
        }

        internal static string Pump_ToString2
        {
            get
            {
                return ResourceManager.GetString("Pump_ToString2", resourceCulture);
            }
        }

        internal static string Section_Message_FlowSpeed
        {
            get
            {
                return ResourceManager.GetString("Section_Message_FlowSpeed", resourceCulture);
            }
        }

        internal static string Section_Message_SplitterDN
        {
            get
            {
                return ResourceManager.GetString("Section_Message_SplitterDN", resourceCulture);
            }
        }

        internal static string Section_Message_TWW_Disinfect
        {
            get
            {
                return ResourceManager.GetString("Section_Message_TWW_Disinfect", resourceCulture);
            }
        }

        internal static string Section_Message_TWW_FlowSpeed
        {
            get
            {
                return ResourceManager.GetString("Section_Message_TWW_FlowSpeed", resourceCulture);
            }
        }

        internal static string Section_Message_TWW_MinTemp
        {
            get
            {
                return ResourceManager.GetString("Section_Message_TWW_MinTemp", resourceCulture);
            }
        }

        internal static string Section_ToString
        {
            get
            {
                return ResourceManager.GetString("Section_ToString", resourceCulture);
            }
        }

        internal static string SectionGrid_InsulationWidth
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_InsulationWidth", resourceCulture);
            }
        }

        internal static string SectionGrid_LambdaInsulation
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_LambdaInsulation", resourceCulture);
            }
        }

        internal static string SectionGrid_LambdaPipe
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_LambdaPipe", resourceCulture);
            }
        }

        internal static string SectionGrid_Length
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_Length", resourceCulture);
            }
        }

        internal static string SectionGrid_pTotal
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_pTotal", resourceCulture);
            }
        }

        internal static string SectionGrid_pTValve
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_pTValve", resourceCulture);
            }
        }

        internal static string SectionGrid_pValve
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_pValve", resourceCulture);
            }
        }

        internal static string SectionGrid_TSNo
        {
            get
            {
                return ResourceManager.GetString("SectionGrid_TSNo", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Splitter
        {
            get
            {
                object obj = ResourceManager.GetObject("Splitter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Strömungsteiler_dyn
        {
            get
            {
                object obj = ResourceManager.GetObject("Strömungsteiler_dyn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Strömungsteiler_dyn_Inliner
        {
            get
            {
                object obj = ResourceManager.GetObject("Strömungsteiler_dyn_Inliner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Strömungsteiler_statisch
        {
            get
            {
                object obj = ResourceManager.GetObject("Strömungsteiler_statisch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ThermValve_Message_Pressure
        {
            get
            {
                return ResourceManager.GetString("ThermValve_Message_Pressure", resourceCulture);
            }
        }

        internal static string ThermValve_ToString
        {
            get
            {
                return ResourceManager.GetString("ThermValve_ToString", resourceCulture);
            }
        }

        internal static string TimeConverter_H
        {
            get
            {
                return ResourceManager.GetString("TimeConverter_H", resourceCulture);
            }
        }

        internal static string TimeConverter_Min
        {
            get
            {
                return ResourceManager.GetString("TimeConverter_Min", resourceCulture);
            }
        }

        internal static string TimeConverter_Sec
        {
            get
            {
                return ResourceManager.GetString("TimeConverter_Sec", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap TWK
        {
            get
            {
                object obj = ResourceManager.GetObject("TWK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TWW
        {
            get
            {
                object obj = ResourceManager.GetObject("TWW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TWW_Inliner
        {
            get
            {
                object obj = ResourceManager.GetObject("TWW_Inliner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TWZ
        {
            get
            {
                object obj = ResourceManager.GetObject("TWZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TWZ_Inliner
        {
            get
            {
                object obj = ResourceManager.GetObject("TWZ_Inliner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Valve_Message_Pressure
        {
            get
            {
                return ResourceManager.GetString("Valve_Message_Pressure", resourceCulture);
            }
        }

        internal static string Valve_ToString
        {
            get
            {
                return ResourceManager.GetString("Valve_ToString", resourceCulture);
            }
        }

        internal static string Valve_WrongType
        {
            get
            {
                return ResourceManager.GetString("Valve_WrongType", resourceCulture);
            }
        }

        internal static string ValveBase_Message_ValveNotFound
        {
            get
            {
                return ResourceManager.GetString("ValveBase_Message_ValveNotFound", resourceCulture);
            }
        }

        internal static string ValveBase_Setting_AdjustmentChange
        {
            get
            {
                return ResourceManager.GetString("ValveBase_Setting_AdjustmentChange", resourceCulture);
            }
        }

        internal static string ValveBase_Setting_PMAX
        {
            get
            {
                return ResourceManager.GetString("ValveBase_Setting_PMAX", resourceCulture);
            }
        }

        internal static string ValveBase_Setting_ValveNotActive
        {
            get
            {
                return ResourceManager.GetString("ValveBase_Setting_ValveNotActive", resourceCulture);
            }
        }
    }
}
