/*
 * Exposes the display strings for the counter-allocation flow as static read-only properties, each
 * forwarding to one entry of Language.Resources.Language. Nothing is stored here. Every access
 * re-reads the source property, so callers get whatever that property returns at the moment of the
 * call. The class holds no state and needs no initialization or particular call order.
 */
using TormeTo.Helper;

namespace TormeTo.Helper
{
    public static class AllocateCounter
    {
        /// <summary>
        /// Property names use the AllocateCounter_ prefix, but the source keys carry varying
        /// prefixes (Message_, Others_, Metrics_, ReportName_). Read the right-hand side to find
        /// which resource entry a label really uses.
        /// </summary>
        public static string AllocateCounter_CounterName => Language.Resources.Language.Message_CounterName;

        public static string AllocateCounter_NotProceedable => Language.Resources.Language.Message_NotProceedable;
        public static string AllocateCounter_CounterSerial_Valid => Language.Resources.Language.Message_CounterSerial_Valid;
        /// <summary>
        /// FloorPlan reads a Metrics_ key rather than a Message_ or Others_ one. Renaming or
        /// removing Metrics_FloorPlan in the resource class stops this line from compiling.
        /// </summary>
        public static string AllocateCounter_FloorPlan => Language.Resources.Language.Metrics_FloorPlan;
        public static string AllocateCounter_AddCounterTo => Language.Resources.Language.Message_Add_Counter_To;
        public static string AllocateCounter_Counternamecannotbeempty => Language.Resources.Language.Message_Counternamecannotbeempty;
        public static string AllocateCounter_Invalidcounterserial => Language.Resources.Language.Message_Invalidcounterserial;
        public static string AllocateCounter_AddCounter => Language.Resources.Language.Message_AddCounter;
        public static string AllocateCounter_CameraName => Language.Resources.Language.Others_CameraName;
        public static string AllocateCounter_Add => Language.Resources.Language.Others_Add;
        public static string AllocateCounter_Serial => Language.Resources.Language.Others_Serial;
        public static string AllocateCounter_CounterType => Language.Resources.Language.Others_CounterType;
        public static string AllocateCounter_Branch => Language.Resources.Language.Others_Branch;
        /// <summary>
        /// CounterDetails reads ReportName_CounterDetails, the same entry
        /// CounterDetail.CounterDetail_CounterDetails reads, so editing that entry's text changes
        /// both labels.
        /// </summary>
        public static string AllocateCounter_CounterDetails => Language.Resources.Language.ReportName_CounterDetails;
        public static string AllocateCounter_Success => Language.Resources.Language.Others_Success; 
        public static string AllocateCounter_Counterisaddedforthissite => Language.Resources.Language.Message_Counterisaddedforthissite;
        /// <summary>
        /// DemoAccount, together with PleaseWait, CameraName, Serial, Okay and Close, also appears
        /// in CounterDetail and reads the same source entries there.
        /// </summary>
        public static string AllocateCounter_DemoAccount => Language.Resources.Language.Message_DemoAccount;
        public static string AllocateCounter_CounteravailablePleaseproceed => Language.Resources.Language.Message_CounteravailablePleaseproceed;
        public static string AllocateCounter_PleaseWait => Language.Resources.Language.Message_PleaseWait;
        public static string AllocateCounter_AllocatingCounter => Language.Resources.Language.Message_AllocatingCounter;
        public static string AllocateCounter_AddMore => Language.Resources.Language.Message_AddMore;
        public static string AllocateCounter_Okay => Language.Resources.Language.Others_Okay;
        public static string AllocateCounter_Close => Language.Resources.Language.Others_Close;
        public static string AllocateCounter_Error => Language.Resources.Language.Others_Error;
    }
}
